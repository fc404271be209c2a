/*
 * Two input schemes, simple and touch, with integer values starting at 1.
 */
using UnityEngine;
public enum ControlMode
{
	simple=1,
	touch=2
}
