/*
 * Per-cell state for the recruit ring; RecruitNewTemplate sets _status (0 VIP-locked, 1 green, 2
 * blue, 3 open custom slot), _pos and _classid.
 */
using UnityEngine;

namespace UserInterface.Windows {
	public class RecruitGridItem : MonoBehaviour {
		
		public int _status = 3;
		public GameObject _grid = null;
		public int _pos = 0;
		public GameObject green = null;
		public GameObject blue = null;
		public GameObject backgound = null;
		public UILabel _lock_label = null;
		[HideInInspector]
		public short _classid = 0;
	}
}
