/*
 * Plays the van's wing animations on the Animator attached to the same object while the left arrow
 * key is held.
 */
using UnityEngine;

public class WingedVan : MonoBehaviour
{
    public GameObject wingleft;
    public GameObject wingright;

    public bool _wingleft;
    public bool _wingright;


    Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        // GetKey stays true on every frame the key is held, so both Play calls repeat each frame.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            anim.Play("WingedVanAnimation");
            anim.Play("WingedVanAnimation2");
        }   
    }
}
