/*
 * Names the three ways a car can steer: front wheels, rear wheels or all four.
 */
using UnityEngine;

enum CarSteerType { FrontSteerWheels, RearSteerWheels, FourSteerWheels };
