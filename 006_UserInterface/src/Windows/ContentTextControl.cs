/*
 * Lays out a UITable of ContentTextElement children and raises OnRepositionEventHandle once the
 * table has settled after a fill. Elements are registered by OnDuplicatorComplete, and each
 * reports back through OnElementRepositionComplete. After FillData, once targetCount elements have
 * reported, the table is repositioned. Its callback unsubscribes itself, so each fill raises the
 * handler once. A fill that gives no element data repositions immediately.
 */
using UnityEngine;
using System.Collections.Generic;


namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/ContentTextControl")]
    public sealed class ContentTextControl : UserInterface.Basis.UIDataSource
    {
        public CoreSystem.Basis.DefaultHandler OnRepositionEventHandle = null;

        private UITable mTable = null;


        private List<ContentTextElement> elementList = new List<ContentTextElement>();
        private int                      targetCount = 0;
        private int                      curIndex    = 0;
        void Awake()
        {
            // The UITable must sit on the same GameObject; FillData and the callbacks use it.
            mTable = gameObject.GetComponent<UITable>();
        }


        public void FillData(List<Content> data)
        {
            // Only elements that receive data are waited for, e.g. 5 items and 3 elements give 3,
            // and the two extra items are dropped.
            targetCount = data == null ? 0 : Mathf.Min(data.Count, elementList.Count);
            curIndex    = 0;

            for (int i = 0; i < elementList.Count; ++i)
            {
                if (data != null && data.Count > i)
                {
                    elementList[i].FillData(data[i]);
                }
                else
                {
                    // Elements beyond the data get the parameterless FillData.
                    elementList[i].FillData();
                }
            }

            if (targetCount == 0)
            {
                mTable.onReposition += OnTableRepositionComplete;
                mTable.Reposition();
            }
        }
        
        void OnElementRepositionComplete()
        {   
            
            curIndex++;
            // Checked for equality, so further reports after the target is reached do nothing
            // until the next FillData resets the counter.
            if (curIndex == targetCount)
            {
                mTable.onReposition += OnTableRepositionComplete;
                mTable.Reposition();
            }
        }

        void OnTableRepositionComplete()
        {
            mTable.onReposition -= OnTableRepositionComplete;
        
            if (OnRepositionEventHandle != null)
                OnRepositionEventHandle();
        }



        void OnDuplicatorComplete(GameObject[] gos)
        {
            if (gos.Length == 0)
                return;

            for (int i = 0; i < gos.Length; ++i)
            {
                ContentTextElement element = gos[i].GetComponent<ContentTextElement>();
                // Each element reports its own reposition here, which drives the countdown.
                element.OnRepositionEventHandle = OnElementRepositionComplete;
                elementList.Add(element);
            }
        }
        
    }
}
