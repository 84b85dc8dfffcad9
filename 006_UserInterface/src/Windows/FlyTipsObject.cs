/*
 * Shows one floating tip: writes the text, activates the object, then sends OnActivate to its
 * components.
 */
using UnityEngine;


namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIElement/FlyTipsObject")]
	public sealed class FlyTipsObject: MonoBehaviour
	{
		[SerializeField]private UILabel 		_tipLabel = null;			// 飘的label

		public void Fly(string str)
		{
			_tipLabel.text = str;

			gameObject.SetActive(true);					// 先设自己active
			gameObject.SendMessage("OnActivate", true);
		}
	}
}
