/*
 * Plays the hero reveal for recruit results, either a single hero or a queued batch shown one
 * after another. PlayTenAnimation stores the batch and raises a flag. Update consumes that flag on
 * the next frame and calls PlayAnimation for the first entry, so curIndex, classidArray,
 * isBeginRcruit and isWait are state shared between Update and the finish callbacks. In a batch,
 * OnFinishOneAnimation flies the portrait to its grid slot, and OnFinishSecondAnimation drops the
 * entry and schedules the next one. A single reveal ends in OnFinishTenRecruit, which re-enables
 * the recruit window's controls; Start must run first because it fills playTarget.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using GameCommon;
using GameObj;
using GameObj.Configs;


namespace UserInterface.Windows.Common
{
	[AddComponentMenu("SylaNo/UIElement/HeroShowTemplate")]
	public class HeroShowTemplate : UIDataSource
	{
		public UISprite heroQ = null;
		public UIPlayTween[] playTarget = null;
		public UITexture heroTex = null;
		public GameObject uiGirdItem = null;
		public GameObject backgroundMask = null;
		public GameObject grayMask = null;
		public GameObject soulMask = null;
		public GameObject btnExit = null;
		public GameObject btnContinue = null;
		public UILabel soul_label = null;
		public UILabel heroName = null;
		private UIWindow curWin = null;
		public TweenPosition posAnimation = null;
		public UIListView targetListView = null;
		private bool _isTenRecruit = false;

		/// <summary>
		/// Pending batch entries; entry 0 is the one currently shown, and it is removed when its
		/// second animation finishes.
		/// </summary>
		private List<ServantEmployOutData> classidArray = new List<ServantEmployOutData>();

		public event DefaultHandler AnimationFinishEvent;

		private Vector3 oldPosition = Vector3.zero;

		/// <summary>
		/// Slot in targetListView for the current entry; it advances only after an entry is removed
		/// and more remain.
		/// </summary>
		private int curIndex = 0;
		/// <summary>
		/// One-shot trigger that Update reads and clears, so a callback that sets it starts the
		/// next reveal on a later frame.
		/// </summary>
		private bool isBeginRcruit = false;
		private bool isSeekHero = false;
		public void SetIsSeek(bool _val)
		{
			isSeekHero = _val;
		}

		public void SetWindow(UIWindow temp)
		{
			curWin = temp;
		}
		void Start()
		{	
			// Includes inactive children. PlayAnimation activates and plays index aniID (0 by
			// default), and the finish callbacks play index 1, so at least two tweens must exist.
			playTarget = gameObject.GetComponentsInChildren<UIPlayTween>(true);
			oldPosition = new Vector3(playTarget[0].transform.position.x, playTarget[0].transform.position.y, playTarget[0].transform.position.z);
		}
		public void PlayTenAnimation(List<ServantEmployOutData> _list)
		{
			curIndex = 0;
			classidArray = _list;
			isBeginRcruit = true;

			btnExit.SetActive(false);
			btnContinue.SetActive(false);
			
			// The shared index set is cleared here, when a batch completes and when a single
			// recruit completes.
			HeroShowTemplateDataProvider.indexContainer.Clear();

			isSingleOver = false;
		}
		#region run

		private float elapse = 0.0f;

		private bool isWait = false;

		private bool isSingleOver = false;

		void Update()
		{
			if (isBeginRcruit)
			{
				isBeginRcruit = false;

				// An empty queue or an active pause skips playing; during a pause the trigger is
				// raised again once the wait below ends.
				if (classidArray.Count != 0 &&! isWait)
				{
					if (isSeekHero == false)
					{	
						// Outside seek mode only an entry whose type_code_ is 1824 plays with
						// isSoul true; in seek mode every entry does.
						if (classidArray[0].type_code_ == 1824)
						{
							PlayAnimation(classidArray[0].class_id_, true, true, 5.0f, true);
						}
						else
						{
							PlayAnimation(classidArray[0].class_id_, false, true, 5.0f, true);
						}
					}
					else
					{
						PlayAnimation(classidArray[0].class_id_, true, true, 5.0f, true);
					}
						
				}
				
			}

			// Pause set every tenth slot by OnFinishOneAnimation: once 2 seconds of frame time
			// have accumulated, it re-raises the trigger and the queue resumes.
			if (isWait == true)
			{
				elapse += Time.deltaTime;

				if (elapse >= 2.0f)
				{
					isWait = false;
					elapse = 0.0f;
					isBeginRcruit = true;
				}
			}
		}

		#endregion

		public void PlayAnimation(short classid, bool isSoul, bool isTenRecruit, float duration = 5.0f, bool isShowMask = true, short aniID = 0 )
		{
			// A missing attribute config or an empty icon name returns before any UI is changed.
			ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(classid);

			if (cfg == null)
			{
				Debug.Log("HeroShowTemplate : 播放对象不存在");
				return;
			}

			string heroFileName = HeadResCfgHelper.Instance.Get( cfg.icon_id_);

			if (heroFileName == "")
			{
				Debug.Log("HeroShowTemplate : 播放对象头像不存在");
				return;
			}

            heroName.text = ColorCfgHelper.Instance.GetQualityColor((short)cfg.quality_) + cfg.name_;
            // The quality index is appended to the sprite name, e.g. quality 2 gives
            // "T_UI_Text_32".
            heroQ.spriteName = "T_UI_Text_3" + cfg.quality_.ToString();
            _isTenRecruit = isTenRecruit;
			if( isSoul == true)
			{	
				// The soul notice changes only while RecruitWindow is shown. On tab 0 the label
				// gets a quality-specific message with expend_covenant_, and on other tabs only
				// the mask appears; qualities outside 0–3 keep the old label text.
				if( true == (UIManager.Window<RecruitWindow>() != null && UIManager.Window<RecruitWindow>().IsShow()) )
				{
					if( UIManager.Window<RecruitWindow>().tabControl.selectIndex == 0 )
					{
						if( cfg.quality_ == 0 )
						{
							soul_label.text = string.Format( "已拥有此武将,[FF8000]丁级武将[-]自动换成[FF8000]{0}个魂魄[-]", cfg.expend_covenant_ );
						
						}
						else if(cfg.quality_ == 1)
						{
							soul_label.text = string.Format( "已拥有此武将,[FF8000]丙级武将[-]自动换成[FF8000]{0}个魂魄[-]", cfg.expend_covenant_ );
						
						}
						else if(cfg.quality_ == 2)
						{
							soul_label.text = string.Format( "已拥有此武将,[FF8000]乙级武将[-]自动换成[FF8000]{0}个魂魄[-]", cfg.expend_covenant_ );
						
						}
						else if(cfg.quality_ == 3)
						{
							soul_label.text = string.Format( "已拥有此武将,[FF8000]甲级武将[-]自动换成[FF8000]{0}个魂魄[-]", cfg.expend_covenant_ );

						}
						
						soul_label.gameObject.SetActive (true);
						soulMask.SetActive(true);
					}
					else
					{
						soul_label.gameObject.SetActive (false);
						soulMask.SetActive(true);
					}
				}
			}
			else
			{
				soul_label.gameObject.SetActive (false);
				soulMask.SetActive(false);
			}

			string	_path = "Textures/UI/Head/" + heroFileName;

			// Reads the character just before the four-character extension and bumps it, e.g.
			// "abc1.png" loads "abc2.png". A non-digit there makes Convert.ToInt32 throw, and 9
			// becomes "10".
			int hh = Convert.ToInt32(_path[_path.Length - 5].ToString());

			hh += 1;

			string re = _path.Substring(0, _path.Length - 5);

			re += hh.ToString();

			re += ".png";

			// Loads through the owning window, so SetWindow must have been called before this.
			curWin.RequestLoad(re, heroTex);
			curWin.BeginLoad();

			playTarget[aniID].gameObject.SetActive(true);
			playTarget[aniID].Play(true);
		}

		public void OnFinishOneAnimation()
		{
			if (_isTenRecruit)
			{
				// The first UIGridItem in the slot gives the target world position; converting it
				// through posAnimation's worldToLocalMatrix and zeroing z yields the tween's local
				// end point.
				UIGridItem[] itemArray = targetListView.GetItem(curIndex).GetComponentsInChildren<UIGridItem>(true);
				Vector3 temp = new Vector3(itemArray[0].transform.position.x, itemArray[0].transform.position.y, itemArray[0].transform.position.z);

				Vector3 nguiPos = posAnimation.gameObject.transform.worldToLocalMatrix.MultiplyPoint(temp);
				nguiPos.z = 0;
				posAnimation.to = nguiPos;
				posAnimation.from = new Vector3(0.0f, 0.0f, 0.0f);

				#region 做10次转场
				// Every tenth slot after the first (curIndex 10, 20, …) scrolls the list to start
				// there and sets the two-second pause that Update honours.
				if ((curIndex) % 10 == 0 && curIndex != 0)
				{
					targetListView.BeginIndex = curIndex;
					isWait = true;
				}
				#endregion
				
				itemArray[0].ShowName(true);
			}

			if (_isTenRecruit == true)
			{
				posAnimation.ResetToBeginning();
				posAnimation.PlayForward();

				playTarget[1].Play(true);
			}
			else
			{
				playTarget[1].Play(true);
			}
			
		} 

		IEnumerator WaitSeconds(float val)
		{
			yield return new WaitForSeconds(val);

			playTarget[1].Play(true);
			
		}
		
		public void OnFinishSecondAnimation()
		{
			if (_isTenRecruit == true)
			{
				playTarget[0].gameObject.SetActive(false);
				// Dropping the head makes the next entry index 0, which is the entry Update plays.
				classidArray.Remove(classidArray[0]);
				playTarget[0].transform.localPosition = Vector3.zero;

				UIGridItem[] itemArray = targetListView.GetItem(curIndex).GetComponentsInChildren<UIGridItem>(true);

				itemArray[0].gameObject.SetActive(true);			

				// With entries left, advance the slot and trigger the next reveal; with none left,
				// show the exit and continue buttons.
				if (classidArray.Count != 0)
				{
					curIndex++;
					isBeginRcruit = true;
				}
				else
				{
					btnExit.SetActive(true);
					btnContinue.SetActive(true);
					HeroShowTemplateDataProvider.indexContainer.Clear();
				}
			}

			GuideManager.Instance.OnRecruitComplete();
		}
		
		public void OnFinishTenRecruit()
		{
			if (_isTenRecruit == false)
			{
				playTarget[0].gameObject.SetActive(false);	
				
				if(AnimationFinishEvent != null)
				{
					AnimationFinishEvent();
				}

				
				if( true == (UIManager.Window<RecruitWindow>() != null && UIManager.Window<RecruitWindow>().IsShow()) )
				{
					if( UIManager.Window<RecruitWindow>().tabControl.selectIndex == 1 )
					{
						UIManager.Window<RecruitWindow>().newTemplatePart._btn_ctrl_1.Disabled = false;
						UIManager.Window<RecruitWindow>().newTemplatePart._btn_ctrl_2.Disabled = false;
						
					}

				}

				if( true == (UIManager.Window<RecruitWindow>() != null && UIManager.Window<RecruitWindow>().IsShow()) )
				{
					// Each call while the window is shown adds a new 214×140 BoxCollider to both
					// tab items.
					BoxCollider tabCollider1 = UIManager.Window<RecruitWindow>()._tab_item_1.AddComponent<BoxCollider>();
					tabCollider1.size = new Vector3(214, 140, 0);
					BoxCollider tabCollider2 = UIManager.Window<RecruitWindow>()._tab_item_2.AddComponent<BoxCollider>();
					tabCollider2.size = new Vector3(214, 140, 0);
				}

				if( true == (UIManager.Window<RecruitWindow>() != null && UIManager.Window<RecruitWindow>().IsShow()) )
				{
					UIManager.Window<RecruitWindow>().gray_mask.SetActive (false);
				}

				HeroShowTemplateDataProvider.indexContainer.Clear();

				GuideManager.Instance.OnRecruitComplete();
				
			}

		}

		void OnPressHead(UIEventDispatcher sender)
		{
			Destroy(playTarget[0].gameObject.GetComponent<BoxCollider>());


			if (isSingleOver == true && _isTenRecruit == false )
			{	
				playTarget[1].Play(true);
			}


		}
	}
}
