using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts items only of the kinds whose area flag is set. An object stays in load while inside, so
/// it is counted once until it leaves.
/// </summary>
public class UnloadingArea : MonoBehaviour
{
    public bool framesArea;
    public bool blocksArea;
    public bool platesArea;


    /// <summary>
    /// Количество рам в зоне выгрузки
    /// </summary>
    public int frameQuantity;
    /// <summary>
    /// Количество блоков в зоне выгрузки
    /// </summary>
    public int blocksQuantity;
    /// <summary>
    /// Количество плит в зоне выгрузки
    /// </summary>
    public int plateQuantity;

    /// <summary>
    /// Флаг выгруженного количества блоков
    /// </summary>
    public bool blockisUnload;
    /// <summary>
    /// Флаг выгруженного количества плит
    /// </summary>
    public bool plateisUnload;
    /// <summary>
    /// Флаг выгруженного количества рам
    /// </summary>

    public bool frameisUnload;


    /// <summary>
    /// Список объектов загрузки
    /// </summary>
    public List<GameObject> load;


    public float frameDp1;
    public float frameDp2;
    public float plateDp;
    public float blocksDp;

    public List<float> frameList = new List<float>();
    public List<float> blocksList = new List<float>();
    public List<float> plateList = new List<float>();



    void Start()
    {
        load = new List<GameObject>();
    }

    void Update()
    {

    }
    /// <summary>
    /// The entering object needs a CreateItem component, and tags are compared exactly, so "Frame",
    /// "Blocks" and "Plate" must match.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (!load.Contains(other.gameObject))//если лист объекта не содержит такой объект
        {
            if (framesArea && other.gameObject.tag == "Frame")//если это рамы и тэг равен раме
            {
                load.Add(other.gameObject);

                frameQuantity += 1;

                float _framecurdp = other.GetComponent<CreateItem>().frameCurrentDP;
                float _framemaxdp = other.GetComponent<CreateItem>().frameMaxDp;
                // Integrity as a percentage of max, e.g. max 200 and current 150 gives 100 / 200 *
                // 150 = 75. A max of 0 gives Infinity or NaN, not an exception.
                float _result = 100 / _framemaxdp * _framecurdp;
                frameList.Add(_result);

                QuantityGoalCheck();
            }
            if (blocksArea && other.gameObject.tag == "Blocks")//если это блоки и тэг равен блоку
            {
                load.Add(other.gameObject);

                blocksQuantity += 1;

                float _blockscurdp = other.GetComponent<CreateItem>().blocksCurrentDP;
                float _blocksmaxdp = other.GetComponent<CreateItem>().blocksMaxDp;
                float _result = 100 / _blocksmaxdp * _blockscurdp;
                blocksList.Add(_result);

                QuantityGoalCheck();
            }
            if (platesArea && other.gameObject.tag == "Plate")//если это плиты и тэг равен плите
            {
                load.Add(other.gameObject);

                plateQuantity += 1;

                float _platecurdp = other.GetComponent<CreateItem>().plateCurrentDP;
                float _platemaxdp = other.GetComponent<CreateItem>().plateMaxDp;
                float _result = 100 / _platemaxdp * _platecurdp;
                plateList.Add(_result);

                QuantityGoalCheck();
            }

        }
    }

    /// <summary>
    /// The flags are true only while a count equals these goals exactly.
    /// </summary>
    private int frameQuantityGoal = 2;//Плановое количество рам для выгрузки
    private int blocksQuantityGoal = 1;//Плановое количество блоков для выгрузки
    private int plateQuantityGoal = 1;//Плановое количество плит для выгрузки


    /// <summary>
    /// Метод проверяет фактическое и плановое количество выгрузки
    /// </summary>
    public void QuantityGoalCheck()
    {
        if (plateQuantity == plateQuantityGoal)//Если фактическое количество плит РАВНО плановому
        {
            plateisUnload = true;//Флаг проверки выгрузки плит = ИНСТИНА
        }
        else
            plateisUnload = false;//Если нет = ЛОЖЬ

        if (blocksQuantity == blocksQuantityGoal)//Если фактическое количество блоков РАВНО плановому
        {
            blockisUnload = true;//Флаг проверки выгрузки блоков = ИНСТИНА
        }
        else
            blockisUnload = false;//Если нет = ЛОЖЬ
        if (frameQuantity == frameQuantityGoal)//Если фактическое количество рам РАВНО плановому
        {
            frameisUnload = true;//Флаг проверки выгрузки рам = ИНСТИНА
        }
        else
            frameisUnload = false;//Если нет = ЛОЖЬ
    }


    /// <summary>
    /// При выходе из зоны
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerExit(Collider other)
    {
        // Only objects counted on entry are uncounted here, each with its own percentage.
        if (load.Contains(other.gameObject))//если лист объекта содержит такой объект
        {
            // The object's place among those of its tag in load is its percentage's place in the list.
            int index = load.FindAll(item => item.tag == other.gameObject.tag).IndexOf(other.gameObject);
            if (framesArea && other.gameObject.tag == "Frame")//если это рамы и тэг равен раме
            {
                load.Remove(other.gameObject);
                frameQuantity -= 1;
                // Both branches keep the list length equal to the quantity.
                if (frameQuantity == 0)
                    frameList.Clear();
                else
                    frameList.RemoveAt(index);
                QuantityGoalCheck();
            }
            if (blocksArea && other.gameObject.tag == "Blocks")//если это блоки и тэг равен блоку
            {
                load.Remove(other.gameObject);
                blocksQuantity -= 1;
                if (blocksQuantity == 0)
                    blocksList.Clear();
                else
                    blocksList.RemoveAt(index);
                QuantityGoalCheck();
            }
            if (platesArea && other.gameObject.tag == "Plate")//если это плиты и тэг равен плите
            {
                load.Remove(other.gameObject);
                plateQuantity -= 1;

                if (plateQuantity == 0)
                {
                    plateList.Clear();

                }
                else
                    plateList.RemoveAt(index);
                QuantityGoalCheck();
            }
        }
    }
}
