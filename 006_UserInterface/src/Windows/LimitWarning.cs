/*
 * Shows a warning message; the write-only WarningText property copies its value straight into the
 * serialized label.
 */
using UnityEngine;
using UserInterface;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIElement/LimitWarning")]
	public class LimitWarning : UIDataSource
	{
		[SerializeField]
		private UILabel warningText = null;

		public string WarningText
		{
			set
			{
				warningText.text = value;
			} 

		}
	}
}
