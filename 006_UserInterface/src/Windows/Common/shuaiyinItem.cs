/*
 * Holds the widgets and per-slot state for one training slot, which HegemonyShuaiYinTemplate
 * writes in FlushData and counts down in Update.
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
	public class ShuaiYinItem : MonoBehaviour
	{
		public UIGridItem heroStatus						= null;
		
		[HideInInspector]
		public short pos			 						= 0;
		
		/// <summary>
		/// Remaining training seconds; Update lowers it once per tick while it is positive and
		/// reruns FlushData when it reaches zero.
		/// </summary>
		public long cdTime			 						= 0;
		
		public UILabel getTotalExp							= null;
		
		[HideInInspector]
		public long exp										= 0;
		
		[HideInInspector]
		public long guid									= 0;		
		
		[HideInInspector]
		public FinshType finishType							= FinshType.NORMAL;
		
		public UILabel useItemWarn							= null;
		
		public UILabel cdTimeLabel							= null;
		
		public GameObject finishProcess						= null;
		
		public GameObject abortProcess						= null;
		
		public UILabel descLabel							= null;
		
		public UILabel costMoney							= null;
		
		public UILabel finishProcessLabel1					= null;

		public UILabel finishProcessLabel2					= null;

		public GameObject getExpBtn							= null;

		public UILabel lockDescLabel						= null;
		
		public GameObject lockTexture						= null;

		/// <summary>
		/// FlushData activates exactly one of these four after ResetStatus turns them all off.
		/// </summary>
		public GameObject idleStatus						= null;
		public GameObject runStatus							= null;
		public GameObject lockStatus						= null;
		public GameObject finishStatus						= null;

		public ShuaiYinItem()
		{
		}
	}
}
