/*
 * Supplies the BinaryFormatter surrogates that let object graphs containing Unity types make the
 * round trip. UnityObjectSurrogate writes each Unity object as an index into the owning
 * SerializedField's object list and resolves it back, rebuilding nested SerializedComponent and
 * SerializedAsset entries. UnityGeneralSurrogate copies instance fields by reflection, and
 * UnityStructSurrogate writes a fixed set of Unity value types member by member.
 * SerializedFieldSelector chooses among them for each type and is bound to one SerializedField,
 * and it creates a new UnityObjectSurrogate for that field whenever it is asked about a Unity
 * object type.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using UnityEngine;

namespace CoreSystem.Components
{
	public class UnityObjectSurrogate : ISerializationSurrogate
	{
		/// <summary>
		/// A static hook shared by all fields. When set, it replaces each Unity object before the
		/// object is looked up in or added to the list; when null, objects are stored as they are.
		/// </summary>
		public static UnityObjectSerializer Selector = null;

		// for UnityObject
		private SerializedField m_SerializedField = null;
		
		public UnityObjectSurrogate(SerializedField serializedMemory)
		{
			m_SerializedField = serializedMemory;
		}
		
		public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
		{
			UnityEngine.Object p = obj as UnityEngine.Object;
			if(p == null)
			{
				// A null or non-Unity object is written as -1, which SetObjectData turns back into
				// null.
				info.AddValue("_objectindex", -1);
				return;
			}

			if(Selector != null)
				p = Selector(p);
			
			// IndexOf reuses existing entries. For example, with the list holding [A], writing B
			// and then A stores indices 1 and 0, and the list becomes [A, B].
			int index = m_SerializedField.unityObjects.IndexOf(p);
			if(index < 0)
			{
				m_SerializedField.unityObjects.Add(p);
				index = m_SerializedField.unityObjects.Count - 1;
			}
			
			info.AddValue("_objectindex", index);		
		}
		
		public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{			
			int index = info.GetInt32("_objectindex");
			int length = m_SerializedField.unityObjects.Count;
			
			// An index outside the current list, including -1, yields null instead of throwing.
			if(index < 0 || index >= length)
				return null;
			
			UnityEngine.Object p = m_SerializedField.unityObjects[index];
			// Nested containers are resolved rather than returned as they are. A
			// SerializedComponent becomes its rebuilt component, and a SerializedAsset becomes its
			// default-key value.
			if(p is SerializedComponent)
			{
				SerializedComponent sc = p as SerializedComponent;
				return sc.Deserialize();
			}

			if(p is SerializedAsset)
			{
				SerializedAsset sa = p as SerializedAsset;
				return sa.Deserialize();
			}

			return p;
		}
	}

	internal class UnityGeneralSurrogate : ISerializationSurrogate
	{	
		public static UnityGeneralSurrogate Default = new UnityGeneralSurrogate();
		
		public UnityGeneralSurrogate()
		{}
		
		public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
		{
			Type type = obj.GetType();
			// GetFields without DeclaredOnly still omits private fields declared on base classes,
			// so only fields visible from this type are copied.
			FieldInfo[] fieldArray = type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			
			foreach(FieldInfo field in fieldArray)
			{
				// NotSerialized fields are skipped in both directions, which keeps the written and
				// read names in step.
				if(field.IsNotSerialized)
					continue;
				
				info.AddValue(field.Name, field.GetValue(obj));
            }
		}
		
		public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{
            // 非MonoBehaviour对象必须在这里初始化
            // 它必须在缺省构造函数中初始化
			
			Type type = obj.GetType();
			object newObj = obj;
			
			// A Unity object without a live native counterpart compares equal to null under
			// Unity's equality operator, so such an instance is discarded and a properly created
			// one takes its place.
			if(type.IsSubclassOf(typeof(UnityEngine.Object)) && ((newObj as UnityEngine.Object) == null))
				newObj = null;
			
        	if(newObj == null)
			{
				// ScriptableObject types must come from CreateInstance; every other type needs a
				// parameterless constructor for Activator.
				if(type.IsSubclassOf(typeof(ScriptableObject)))
				 	newObj = ScriptableObject.CreateInstance(type);
				else
					newObj = Activator.CreateInstance(type);
			}
	
			FieldInfo[] fieldArray = type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			foreach(FieldInfo field in fieldArray)
			{
				if(field.IsNotSerialized)
					continue;
				
				// SerializationInfo.GetValue throws when a name is absent, so data written before
				// a field was added cannot be read back through this surrogate.
				field.SetValue(newObj, info.GetValue(field.Name,field.FieldType));
			}
			
			// The formatter uses the returned object, which may differ from the obj it passed in.
			return newObj;
		}
	}

	internal class UnityStructSurrogate : ISerializationSurrogate
	{
		public static UnityStructSurrogate Default = new UnityStructSurrogate();
		
		public UnityStructSurrogate()
		{}
		
		public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
		{
			// A null object writes nothing.
			if(obj == null)
				return;
			
			Type type = obj.GetType();
			if(type == typeof(LayerMask))
			{
				LayerMask layerMask = (LayerMask)obj;
				info.AddValue("layermask", layerMask.value);
				return;
			}
			
			if(type == typeof(Bounds))
			{
				Bounds bounds = (Bounds)obj;
				info.AddValue("bounds.center", bounds.center);
				info.AddValue("bounds.size", bounds.size);
				return;
			}
			
			if(type == typeof(Color))
			{
				Color color = (Color)obj;
				
				info.AddValue("color.r", color.r);
				info.AddValue("color.g", color.g);
				info.AddValue("color.b", color.b);
				info.AddValue("color.a", color.a);
				return;
			}
			
			if(type == typeof(Vector2))
			{
				Vector2 vec = (Vector2)obj;
				
				info.AddValue("vector2.x", vec.x);
				info.AddValue("vector2.y", vec.y);
				return;
			}
			
			if(type == typeof(Vector3))
			{
				Vector3 vec = (Vector3)obj;
				
				info.AddValue("vector3.x", vec.x);
				info.AddValue("vector3.y", vec.y);
				info.AddValue("vector3.z", vec.z);
				return;
			}
			
			if(type == typeof(Rect))
			{
				Rect rect = (Rect)obj;
				
				// A Rect is stored as its edges. For example, x=1, y=2, width=3, height=4 is
				// written as left 1, right 4, top 2, bottom 6, and MinMaxRect(1, 2, 4, 6) below
				// rebuilds the same rectangle.
				info.AddValue("rect.left",   rect.xMin);
				info.AddValue("rect.right",  rect.xMax);
				info.AddValue("rect.top",    rect.yMin);
				info.AddValue("rect.bottom", rect.yMax);
				return;
			}
			
			if(type == typeof(Keyframe))
			{
				Keyframe key = (Keyframe)obj;
				
				info.AddValue("keyframe.time",       key.time);
				info.AddValue("keyframe.value",      key.value);
				info.AddValue("keyframe.intangent",  key.inTangent);
				info.AddValue("keyframe.outtangent", key.outTangent);
				info.AddValue("keyframe.tangentmode",key.tangentMode);
				return;
			}
			
			if(type == typeof(AnimationCurve))
			{
				AnimationCurve cur = (AnimationCurve)obj;
				info.AddValue("animationcurve.prewrapmode", cur.preWrapMode);
				info.AddValue("animationcurve.postwrapmode",cur.postWrapMode);
				// The keys are added with an explicit Keyframe[] type, so they are read back with
				// that exact type below.
				info.AddValue("animationcurve.keys",        cur.keys, typeof(Keyframe[]));
				return;
			}
		}
		
		public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{
			// Each value type is rebuilt as a new boxed value and returned, rather than filled
			// into obj.
			Type type = obj.GetType();
			if(type == typeof(LayerMask))
			{
				return new LayerMask()
				{
					value = info.GetInt32("layermask")
				};
			}
			
			if(type == typeof(Bounds))
			{
				Vector3 center = (Vector3)info.GetValue("bounds.center", typeof(Vector3));
				Vector3 size   = (Vector3)info.GetValue("bounds.size",   typeof(Vector3));
				
				return new Bounds(center, size);
			}
			
			if(type == typeof(Color))
			{
				return new Color
				(
					info.GetSingle("color.r"),
					info.GetSingle("color.g"),
					info.GetSingle("color.b"),
					info.GetSingle("color.a")
				);
			}
			
			if(type == typeof(Vector2))
			{
				return new Vector2
				(
					info.GetSingle("vector2.x"),
					info.GetSingle("vector2.y")
				);
			}
			
			if(type == typeof(Vector3))
			{
				return new Vector3
				(
					info.GetSingle("vector3.x"),
					info.GetSingle("vector3.y"),
					info.GetSingle("vector3.z")
				);
			}
			
			if(type == typeof(Rect))
			{
				return Rect.MinMaxRect
				(
					info.GetSingle("rect.left"),
					info.GetSingle("rect.top"),
					info.GetSingle("rect.right"),
					info.GetSingle("rect.bottom")
				);
			}
			
			if(type == typeof(Keyframe))
			{
				// The four-argument Keyframe constructor has no tangent-mode parameter, so that
				// value is assigned afterwards.
				return new Keyframe
				(
					info.GetSingle("keyframe.time"),
					info.GetSingle("keyframe.value"),
					info.GetSingle("keyframe.intangent"),
					info.GetSingle("keyframe.outtangent")
				)
				{
					tangentMode = info.GetInt32("keyframe.tangentmode")
				};
			}
			
			if(type == typeof(AnimationCurve))
			{
				// not use AnimationCurve(Keytframe[]) truly, because that will change the keys when contain one frame,
				// example: cur = new AnimationCurve(defaultFrame) will cause cur.keys.Length == 2!!!
				return new AnimationCurve()
				{
					preWrapMode      = (WrapMode)info.GetInt32("animationcurve.prewrapmode"),
					postWrapMode     = (WrapMode)info.GetInt32("animationcurve.postwrapmode"),
					keys             = (Keyframe[])info.GetValue("animationcurve.keys", typeof(Keyframe[]))
				};
			}
			
			// Types not listed above yield null.
			return null;			
		}
	}

	/// <summary>
	/// Picks a surrogate for each type the formatter meets, on behalf of one SerializedField.
	/// selector is set to this up front and reset to null only when no surrogate applies.
	/// </summary>
	public class SerializedFieldSelector : ISurrogateSelector
	{
		private SerializedField m_SerializedField = null;
		
		public SerializedFieldSelector(SerializedField serializedMemory)
		{
			m_SerializedField = serializedMemory;
		}
		
		public void ChainSelector(ISurrogateSelector selector)
		{
			throw new NotSupportedException();
		}
		
		public ISurrogateSelector GetNextSelector()
		{
			throw new NotSupportedException();
		}
		
		public ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
		{
			selector = this;

			if(type.IsSubclassOf(typeof(ScriptableObject)) && type != typeof(SerializedAsset))
				return UnityGeneralSurrogate.Default;
			
			// LayerMask, Bounds, Color, Vector2, Vector3, Rect and Keyframe go through the
			// reflection field copy here, not through UnityStructSurrogate; only AnimationCurve
			// uses the per-type surrogate.
			if(type == typeof(LayerMask))
				return UnityGeneralSurrogate.Default;			
			
			if(type == typeof(Bounds))
				return UnityGeneralSurrogate.Default;
			
			if(type == typeof(Color))
				return UnityGeneralSurrogate.Default;
			
			if(type == typeof(Vector2))
				return UnityGeneralSurrogate.Default;
			
			if(type == typeof(Vector3))
				return UnityGeneralSurrogate.Default;
			
			if(type == typeof(Rect))
				return UnityGeneralSurrogate.Default;
			
			if(type == typeof(Keyframe))
				return UnityGeneralSurrogate.Default;
			
			if(type == typeof(AnimationCurve))
				return UnityStructSurrogate.Default;
			
			// Every remaining Unity object type, including SerializedAsset and components, gets a
			// surrogate bound to this field, so it is written as an index into the field's object
			// list.
			if(type == typeof(UnityEngine.Object) || type.IsSubclassOf(typeof(UnityEngine.Object)))
				return new UnityObjectSurrogate(m_SerializedField);
			
			selector = null;
			return null;
		}
		
	}	
}
