/*
 * Holds the summary labels and icon texture that HegemonyShuaiYinTemplate.FlushData fills with
 * level, experience rate, item count and icon.
 */
using UnityEngine;
using CoreSystem;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj;
using GameObj.Configs;
using UserInterface.Data;
using GameData;

namespace UserInterface.Windows.Common
{
	public class ShuaiYinDataContainer : MonoBehaviour
	{
		//
		// Fields
		//
		public UILabel level = null;
		
		public UILabel exp = null;
		
		public UILabel num = null;
		
		public UITexture lingpai = null;
	}
}
