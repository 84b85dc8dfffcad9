/*
 * Inspector references for a recruit tab button's selected and unselected visuals and its index.
 */
using UnityEngine;

namespace UserInterface.Windows {
	public class RecruitBtnCell : MonoBehaviour {
		public GameObject _selected = null;
		public GameObject _non_selected = null;
		public int index = 0;
	}
}
