/*
 * Groups static definitions, with a nested enum that names the control layouts.
 */
using UnityEngine;

public static class WStatics {
    public enum EControlType {
        /// <summary>
        /// Values are numbered in declaration order, so inserting one shifts all later numbers.
        /// </summary>
        Wheel2ButtonsWithGearLeft, Wheel2ButtonsWithGearRight, Wheel2ButtonsLeft, Wheel2ButtonsRight, ButtonsLeft, ButtonsRight, SingleWheelLeft, SingleWheelRight, SingleWheelCenter, editor,
        Wheel2ButtonsLeftAndHandbrake, Wheel2ButtonsRightAndHandbrake, acc
    };
}
