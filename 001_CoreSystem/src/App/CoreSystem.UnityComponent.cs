/*
 * Declares two delegate types for coroutine bodies: one takes no argument and one takes a single
 * object argument.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Asset;
using CoreSystem.Assistant;

namespace CoreSystem.App
{
	public delegate System.Collections.IEnumerator CoroutineFunctor();
	public delegate System.Collections.IEnumerator CoroutineParamFunctor(object param);
}
