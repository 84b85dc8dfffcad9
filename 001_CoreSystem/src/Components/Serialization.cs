/*
 * Stores .NET object graphs inside Unity-serialized containers by running BinaryFormatter and
 * keeping the bytes together with a side list of referenced Unity objects. SerializedField does
 * the work: its surrogate selector swaps each Unity object for an index into that list on write
 * and looks it up again on read. SerializedAsset keys several SerializedFields by string in two
 * parallel lists and caches the last deserialized value. SerializedComponent rebuilds a component
 * from pairs of field name and SerializedField on Awake, replacing any existing component of the
 * named type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using CoreSystem.Assistant;
using UnityEngine;

namespace CoreSystem.Components
{
	public delegate UnityEngine.Object UnityObjectSerializer(UnityEngine.Object unityObject);

	/// <summary>
	/// Routes ScriptableObject subclasses other than SerializedAsset to the reflection field-copy
	/// surrogate and the listed Unity value types to the per-type struct surrogate. Chaining to
	/// another selector is not supported.
	/// </summary>
	public class GeneralStructSelector : ISurrogateSelector
	{
		public delegate bool SerializedSelector(UnityEngine.Object unityObject);

		public GeneralStructSelector()
		{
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
			if(type.IsSubclassOf(typeof(ScriptableObject)) && type != typeof(SerializedAsset))
			{
				selector = this;
				return UnityGeneralSurrogate.Default;
			}

			if(type == typeof(LayerMask) || type == typeof(Bounds) || type == typeof(Color) || type == typeof(Vector2) || type == typeof(Vector3) 
			|| type == typeof(Rect) || type == typeof(Keyframe)  || type == typeof(AnimationCurve))
			{
				selector = this;
				return UnityStructSurrogate.Default;
			}

			// SerializedAsset, which the first check excludes, ends up here along with every Unity
			// object type not matched above, so serializing any of them through this selector
			// throws.
			if(type == typeof(UnityEngine.Object) || type.IsSubclassOf(typeof(UnityEngine.Object)))
				throw new NotImplementedException("Unity object not support serialize.");

			// A null surrogate and selector leave the type to the formatter's default handling.
			selector = null;
			return null;
		}

	}

	public sealed class SerializedAsset : ScriptableObject
	{
		private const string defaultKey = "_default_key";
		/// <summary>
		/// Cache of the last deserialized value; it is cleared by every Serialize call, whatever
		/// the key.
		/// </summary>
		[SerializeField]private System.Object      m_SerializedTarget = null;
		private string                            m_SerializedTargetKey = null;
		/// <summary>
		/// Parallel to m_SerializedFields: the key at index i names the field at index i, so both
		/// lists must only ever grow together.
		/// </summary>
		[SerializeField]private List<string>       m_SerializedKeys   = new List<string>();
		[SerializeField]private List<SerializedField> m_SerializedFields = new List<SerializedField>();
		
		// Method: Serialize object
		public  bool Serialize(object scriptableObject)
		{
			return Serialize(defaultKey, scriptableObject);
		}
		
		// Method: Deserialize object
		public T Deserialize<T>() where T : class
		{
			return Deserialize<T>(defaultKey);
		}
		
		public object Deserialize()
		{
			return Deserialize(defaultKey);
		}
		
		// Method: Serialize object
		public bool Serialize(string key, object scriptableObject)
		{
			// A null value returns false and leaves any stored data for the key unchanged.
			if(scriptableObject == null)
			   return false;
			
			int index = m_SerializedKeys.IndexOf(key);
			// For a new key, a key and an empty field are appended together, which keeps the two
			// lists aligned.
			if(index < 0)
			{
				m_SerializedKeys.Add(key);
				m_SerializedFields.Add(new SerializedField());
				index = m_SerializedKeys.Count - 1;
			}
				
			m_SerializedFields[index].Serialize(scriptableObject);
			m_SerializedTarget = null;
			return true;
		}
		
		// Method: Deserialize object
		public T Deserialize<T>(string key) where T : class
		{
			// The cast uses as, so a stored value of another type yields null rather than an
			// exception.
			return Deserialize(key) as T;
		}
		
		public object Deserialize(string key)
		{
			// An unknown key returns null and leaves the cache as it is.
			int index = m_SerializedKeys.IndexOf(key);
			if(index < 0)
				return null;
			
			// The last deserialized result is cached for later calls with the same key, until the
			// next Serialize.
			if(m_SerializedTarget != null && m_SerializedTargetKey == key)
				return m_SerializedTarget;
			
			// Only one key is cached at a time, so alternating between two keys deserializes again
			// on every call.
			m_SerializedTarget = m_SerializedFields[index].Deserialize();
			m_SerializedTargetKey = key;
			return m_SerializedTarget;
		}
	}
	
	[System.Serializable]
	public class SerializedField
	{
		[HideInInspector]
		[SerializeField]private byte[] m_Bytes = null;
		/// <summary>
		/// UnityObjectSurrogate stores positions in this list in place of the objects themselves.
		/// Entries are never removed, so an object already present keeps its index when the field
		/// is serialized again.
		/// </summary>
		[SerializeField]private List<UnityEngine.Object> m_UnityObjects = new List<UnityEngine.Object>();
		
		internal List<UnityEngine.Object> unityObjects{
			get{
				return m_UnityObjects;
			}
		}
		
		public SerializedField()
		{}

		public SerializedField(object value)
		{
			Serialize(value);
		}

		/// <summary>
		/// Copying src's objects first means any object the two share gets the same index here as
		/// in src.
		/// </summary>
		public SerializedField(object value, SerializedField src)			
		{
			m_UnityObjects.AddRange(src.m_UnityObjects);
			Serialize(value);
		}
		
		public void Serialize(object value)
		{			
			// A null value leaves the previous bytes and object list untouched.
			if(value == null)
				return;
			
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			// The selector is bound to this instance, so every Unity object reached in the graph
			// is appended to this field's own object list.
			binaryFormatter.SurrogateSelector = new SerializedFieldSelector(this);
			
			MemoryStream memoryStream = new MemoryStream();
			binaryFormatter.Serialize(memoryStream, value);
			m_Bytes = memoryStream.ToArray();
			
			memoryStream.Close();
		}
		
		public object Deserialize()
		{
			if(m_Bytes == null || m_Bytes.Length == 0)
				return null;
			
			MemoryStream memoryStream = new MemoryStream(m_Bytes);
			
			// A fresh selector bound to this same field resolves the stored indices against the
			// object list that was filled during Serialize.
			ISurrogateSelector selector = new SerializedFieldSelector(this);
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			binaryFormatter.SurrogateSelector = selector;
			
			object o = binaryFormatter.Deserialize(memoryStream);
			
			memoryStream.Close();			
			return o;
		}
	}
	
	[AddComponentMenu("SylaNo/Basis/SerializedComponent")]
	public sealed class SerializedComponent : MonoBehaviour
	{
		public string fullClassName = string.Empty;
		public List<string>       serializeKey   = new List<string>();
		public List<SerializedField> serializeValue = new List<SerializedField>();
		
		/// <summary>
		/// The component rebuilt by Deserialize; once it is set, later calls return it without
		/// rebuilding.
		/// </summary>
		[SerializeField][HideInInspector]private Component m_TargetComponent = null;
		
		public Component Deserialize()
		{
			if(m_TargetComponent != null) return m_TargetComponent;
			if(fullClassName == string.Empty) DebugHelper.LogException(new ArgumentNullException(fullClassName));
			Type type = RuntimeHelper.GetType(fullClassName);
			if(type == null) DebugHelper.LogException(new Exception("Can not found out component type: " + fullClassName));			
			
			// Any existing component of the target type is removed first. Application.isPlaying
			// chooses between deferred and immediate destruction.
			m_TargetComponent = GetComponent(type);
			if(m_TargetComponent != null)
			{
				if(Application.isPlaying)
					CoreUtility.Destroy(m_TargetComponent);
				else
					CoreUtility.DestroyImmediate(m_TargetComponent, true);
			}
			
			// AddComponent on an inactive GameObject defers the new MonoBehaviour's Awake until
			// activation, so the fields are restored before Awake runs. For this reason an active
			// object is switched off around the add and then switched back on.
			if(gameObject.activeSelf == false)
			{
				m_TargetComponent = gameObject.AddComponent(type);
				DeserializeComponent(m_TargetComponent);
			}
			else
			{
				gameObject.SetActive(false);
				m_TargetComponent = gameObject.AddComponent(type);	
				DeserializeComponent(m_TargetComponent);
				gameObject.SetActive(true);
			}
			
			Component c = m_TargetComponent;
			// Within an asset the SerializedComponent is kept, so the stored data stays available.
			// Elsewhere it removes itself after rebuilding.
			if(!CoreUtility.IsAsset(gameObject))
				CoreUtility.Destroy(this);
			
			return c;
		}
		
		/// <summary>
		/// Finds the first SerializedComponent on the same GameObject whose class name equals the
		/// component's full type name, and rebuilds it only if that has not happened yet.
		/// </summary>
		public static void Deserialize(Component component)
		{
			string name = component.GetType().FullName;
			
			SerializedComponent[] cpnArray = component.gameObject.GetComponents<SerializedComponent>();
			foreach(SerializedComponent cpn in cpnArray)
			{
				if(cpn.fullClassName == name)
				{
					if(cpn.m_TargetComponent == null)
						cpn.Deserialize();
					break;
				}
			}
		}
		
		private void Awake()
		{
			Deserialize();
		}
		
		private void DeserializeComponent(Component component)
		{
			if(component == null)
				DebugHelper.LogException(new ArgumentNullException("component"));
			Type type = component.GetType();
			
			int length = serializeKey.Count;
			for(int i = 0; i < length ; ++i)
			{				
				// Each key names an instance field, public or not, looked up on the runtime type.
				// A missing field is logged and skipped, so the other keys are still applied.
				FieldInfo info = type.GetField(serializeKey[i], BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
				if(info == null)
				{
					DebugHelper.LogError("Can not retrieve field info " + serializeKey[i] + " from " + type.Name, component.gameObject);
					continue;
				}
				
				try{
	            // A LayerMask is stored as its int value, so it is unboxed and wrapped in a new
	            // LayerMask before assignment.
	            if(info.FieldType == typeof(LayerMask))
	            {
		            LayerMask layerMask = new LayerMask();
		            layerMask.value = (int)serializeValue[i].Deserialize();
		            info.SetValue(component, layerMask);
        		}
        		else
        			info.SetValue(component, serializeValue[i].Deserialize());
				}
				catch(Exception e)
				{
					DebugHelper.LogError("Set " + serializeKey[i] + " of " + type.Name + " value failed\r\n"  + e.Message);
				}
			}
		}
	}
}
