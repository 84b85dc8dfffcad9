/*
 * Directions take implicit values 0 to 4; NONE is 4, not default 0.
 */
using System;
using UnityEngine;

namespace UserInterface.Windows
{
	[Serializable]
	public enum FingerDirection
	{
		LEFT,
		BOTTOM,
		RIGHT,
		TOP,
		NONE
	}
}
