using UnityEngine;

/// <summary>
/// Drives a vehicle's wheels from the "Horizontal" and "Vertical" axes. While parked it takes the
/// controls away and holds the brakes.
/// </summary>
public class NewCarUserControl : MonoBehaviour
{
    /// <summary>
    /// Front left, front right, rear left, rear right.
    /// </summary>
    public WheelCollider[] wheels = new WheelCollider[4];

    [SerializeField] internal CarSteerType steerType;
    [SerializeField] internal CarDriveType driveType;
    public float maxSteerAngle, maxMotorTorque, brakeTorque;

    bool parking;

    public void IsParking(bool park)
    {
        parking = park;
    }

    void FixedUpdate()
    {
        float steer = parking ? 0 : Input.GetAxis("Horizontal") * maxSteerAngle;
        float torque = parking ? 0 : Input.GetAxis("Vertical") * maxMotorTorque;

        for (int i = 0; i < wheels.Length; i++)
        {
            bool front = i < 2;
            bool steers = steerType == CarSteerType.FourSteerWheels || front == (steerType == CarSteerType.FrontSteerWheels);
            bool drives = driveType == CarDriveType.FourWheelDrive || front == (driveType == CarDriveType.FrontWheelDrive);

            // Rear wheels turn the other way, so the vehicle still turns toward the input.
            wheels[i].steerAngle = steers ? (front ? steer : -steer) : 0;
            wheels[i].motorTorque = drives ? torque : 0;
            wheels[i].brakeTorque = parking ? brakeTorque : 0;
        }
    }
}

/// <summary>
/// Drive layout selection for the vehicle controller.
/// </summary>
internal enum CarDriveType
{
    FrontWheelDrive,
    RearWheelDrive,
    FourWheelDrive
}


/// <summary>
/// Unit used for reported vehicle speed.
/// </summary>
internal enum SpeedType
{
    MPH,
    KPH
}
