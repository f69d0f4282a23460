using UnityEngine;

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
