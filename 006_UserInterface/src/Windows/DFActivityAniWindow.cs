/*
 * Plays the climb animation for an advance in the tower-defense activity, one floor cell at a
 * time, up to the layer passed as the first request argument. OnRefresh builds any missing floor
 * cells, stacked 220 units apart, and on later entries resets the tweens and the scroll. OnUpdate
 * waits two seconds and then starts the first cell's tween. OnFinishAnimation moves to the next
 * cell, scrolls one page of 1100 units (five cells) at every fifth index, and on the last cell
 * shows the pass effect and the finish button. OnFinishMatchBtn stores the reached layer and opens
 * HegemonyMatchRewardWindow with it.
 */
using UnityEngine;

using GameObj;
using CoreSystem;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using System.Collections.Generic;

namespace UserInterface.Windows
{
	/// <summary>
	/// References for one floor cell; tex1 to tex3 have their alpha reset to 0 on each re-entry.
	/// </summary>
	public class DFActivityCell : MonoBehaviour
	{
		public UIPlayTween 		play_tween 			= null;
		public UILabel 			layer 				= null;
		public GameObject 		pass_animation 		= null;
		public UISprite 		tex1 				= null;
		public UISprite 		tex2 				= null;
		public UISprite 		tex3 				= null;
		public GameObject 		pass_obj 			= null;
		public GameObject 		hero_obj 			= null;
	}

	[AddComponentMenu("SylaNo/UIWindows/DFActivityAniWindow")]
	public sealed class DFActivityAniWindow : UIWindow
	{
		public GameObject 					cell_obj 			= null;
		public DFActivityAniGainWindow 		_gain_template 		= null;

		/// <summary>
		/// stop_layer is the target floor of the current run. pre_layer keeps the previous run's
		/// target, so that the next entry can undo that run's scrolling.
		/// </summary>
		private int stop_layer = 0;
		private int pre_layer = 0;

		private bool isRun = false;
		private List<GameObject> cell = new List<GameObject>();
		private int _index = 0;

		private bool isScroll = false;
		private bool isEnd = false;
		private bool isProcess = false;

		public GameObject		 			scroll_obj 			= null;
		public GameObject 					btn_obj 			= null;
		public UIScrollView 				_view 				= null;
		private Vector3 					start_position 		= Vector3.zero;
		
		private float v0 = 15f;
		private float elapse = 0;

		protected override bool OnPrepared()
		{
			return base.OnPrepared();
		}

		protected override void OnShutdown()
		{
			base.OnShutdown();
		}

		protected override void OnUpdate()
		{
			if(isRun)
			{
				elapse += Time.deltaTime;
				if(elapse > 2.0f)
				{
					elapse = 0;
					isRun = false;
					DFActivityCell cell_item = cell_obj.GetComponent<DFActivityCell>();
					cell_item.play_tween.Play(true);
				}
			}

			base.OnUpdate();
		}

		void FixedUpdate()
		{
		}
		
		public void StartAnimation()
		{
		}
		
		public void StopAnimation()
		{
		}

		private void OnFinishMatchBtn(UIEventDispatcher sender)
		{
			pre_layer = stop_layer;
			Hide();
			UserInterface.Basis.UIManager.Show<HegemonyMatchRewardWindow>(new object[]{(short)stop_layer});
		}

		protected override void OnPreShow()
		{
			base.OnPreShow();
		}

		protected override void OnRefresh()
		{
			stop_layer = (int)requestDataArray[0];
			
			_gain_template.gameObject.SetActive(false);
			btn_obj.SetActive(false);
			// Missing cells are built on each entry and reused afterwards; _view being null
			// marks the first entry.
			if(0 == cell.Count)
			{
				cell.Add(cell_obj);
			}
			if(cell.Count < stop_layer)
			{
				for(int i = cell.Count; i < stop_layer; i++)
				{
					// 先生成物体
					GameObject new_cell = UnityEngine.Object.Instantiate(cell_obj) as GameObject;
					// Each new cell sits 220 units above the previous one. With stop_layer 7 and
					// only cell_obj present, cells 2 to 7 are created and labelled with their
					// floor number.
					Vector3 position = new Vector3(cell[i - 1].transform.localPosition.x, cell[i-1].transform.localPosition.y + 220f, cell[i - 1].transform.localPosition.z);
					new_cell.transform.parent = cell_obj.transform.parent;
					new_cell.transform.localPosition = position;
					new_cell.transform.localScale = new Vector3(1f, 1f, 1f);
					
					// 放入cell数组
					cell.Add(new_cell);
					DFActivityCell temp_item = new_cell.GetComponent<DFActivityCell>();

					temp_item.layer.text = (i + 1).ToString() + "层";
				}
			}
			if(null == _view)
			{
				
				_view = scroll_obj.AddComponent<UIScrollView>();
				
				_index = 0;
				isRun = true;
				isEnd = false;
				elapse = 0;
			}
			else       //再次进入特效
			{
				UITweener[] tweener = GetComponentsInChildren<UITweener>(true);
				for(int i = 0; i < tweener.Length; ++i)
				{
					tweener[i].ResetToBeginning();
				}
				
				for(int i = 0; i < cell.Count; i++)
				{
					DFActivityCell cell_item = cell[i].GetComponent<DFActivityCell>();
					cell_item.tex1.alpha = 0;
					cell_item.tex2.alpha = 0;
					cell_item.tex3.alpha = 0;
				}

				// Undoes the previous run's scrolling. For example, pre_layer 12 reached index 11
				// and scrolled at indices 5 and 10, and (12-1)/5 = 2 pages of 1100 are moved back.
				int temp = (pre_layer - 1) / 5;
				_view.MoveRelative(new Vector3(0, temp * 5 * 220, 0));

				_index = 0;
				isRun = true;
				isEnd = false;
				elapse = 0;
			}
			
			base.OnRefresh();
		}

		public void OnFinishAnimation()
		{
			if(!isEnd)
			{
				_index++;
				// The last cell is at index stop_layer-1. When stop_layer%5 == 1, that index is a
				// multiple of five, so it gets the same page scroll as the else branch.
				if(_index == stop_layer - 1)
				{
					if(stop_layer%5 == 1)
					{
						_view.MoveRelative(new Vector3(0, -1100, 0));
					}
					DFActivityCell cell_item = cell[_index].GetComponent<DFActivityCell>();
					cell_item.pass_animation.SetActive(true);
					cell_item.pass_obj.SetActive(false);
					btn_obj.SetActive(true);
					isEnd = true;
					
					cell_item.play_tween.Play(true);
				}
				else
				{
					if(_index%5 == 0 && _index != 0)
					{
						_view.MoveRelative(new Vector3(0, -1100, 0));
					}
					DFActivityCell cell_item = cell[_index].GetComponent<DFActivityCell>();
					cell_item.play_tween.Play(true);
				}
			}
		}
		
		protected override bool OnInitialized()
		{
			return base.OnInitialized();
		}
		
		protected override void OnLoaded()
		{
			base.OnLoaded();
		}
	}
}
