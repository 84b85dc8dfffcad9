/*
 * Ranks log severity from 1 (plain log) to 4 (exception), so a higher value means a more severe
 * message.
 */
using System;
using System.Security.Cryptography;
using System.Diagnostics;
using CoreSystem.Basis;
using UnityEngine;
using Object=UnityEngine.Object;
using Debug=UnityEngine.Debug;

namespace CoreSystem.Assistant
{
	public enum DebugLevel
	{
		Log = 1,
		Warning = 2,
		Error = 3,
		Exception = 4
	}
}
