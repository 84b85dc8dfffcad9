/*
 * Runtime side of the AI config. A policy runs a chain of policy items; each item picks its action
 * or its else action from its condition, and falls through to the next item while the result is
 * CONTINUE. An action steps through a linked list of event calls. Progress for each entity lives
 * in an AiActionStatus fetched from that entity, so an event stream interrupted during one call
 * resumes from the saved event on the next.
 */
using System;
using UnityEngine;

namespace GameObj.Configs
{
    public class AiEventCall
    {
        AiEventCallType method;
        object[] parameters;
        AiEventCall nextCall;

        public AiEventCall(AiEventCallType method, object[] parameters)
        {
            this.method = method;
            this.parameters = parameters;

            nextCall = null;
        }

        public AiEventCall Next
        {
            set { nextCall = value; }
        }

        /// <summary>
        /// Runs this call and, while calls return CONTINUE, the following ones recursively;
        /// eventNextTime ends at the call to resume from. For A then B then C, where A continues
        /// and B returns BREAK_ACTION, it is left at C. If B returns BREAK_ACTION_REDOEVENT, it is
        /// left at B and BREAK_ACTION is returned. If all three continue, C leaves it null.
        /// </summary>
        public byte Execute(EventParams eventParams, ref AiEventCall eventNextTime)
        {
            byte ret = method(eventParams, parameters);
            eventNextTime = nextCall;
            if( ret == AiRetVals.CONTINUE )
            {
                if( nextCall != null )
                {
                    return nextCall.Execute(eventParams, ref eventNextTime);
                }
            }
            else if( ret == AiRetVals.BREAK_ACTION_REDOEVENT )
            {
                //重做本事件调用
                eventNextTime = this;
                return AiRetVals.BREAK_ACTION;
            }

            //执行不完毕，可以返回后再继续执行。
            return ret;
        }
    }

    public class AiActionStatus
    {
        //当前执行中的事件
        public AiEventCall currEvent;

        //!<当前Action循环执行次数
        public Int32 loopCount = -1;
        //!<本轮Action开始执行时间
        public float runTime = 0;
        //满足冷却后正式开始执行，cooldown为0表示每轮开始都满足条件。
        public float cooldownTime = 0;

        public AiActionStatus() { }
    }

    public class AiActionHelper
    {
        public AiAction data;
        public AiPolicyHelper policy;

        // 当events为NULL时，action作为policy使用。
        public AiEventCall events = null;

        public AiActionHelper(AiAction cfg)
        {
            data = cfg;
        }

        //AI动作回调函数，重复调用继续执行
        public byte Execute(EventParams eventParams)
        {
            AiActionStatus thisActionStatus = eventParams.self.AiGetActionStatus(this);
            if( thisActionStatus == null )
            {
                return AiRetVals.CONTINUE;
            }

            //检查冷却！
            if ( thisActionStatus.runTime > Time.time)
            {
                return AiRetVals.CONTINUE;
            }
            //初始化EventParams的AIActionStatus
            eventParams.aiActionStatus = thisActionStatus;

            //策略加载，直接调用策略以处理。
            if (policy != null)
            {
                return policy.Execute(eventParams);
            }

            //事件为NULL，直接跳过
            if (events == null)
            {
                return AiRetVals.CONTINUE;
            }

            //执行事件流
            byte ret = AiRetVals.CONTINUE;
            // Resuming mid-stream skips the cooldown and loop checks, which apply only when a new
            // round starts.
            if (thisActionStatus.currEvent != null)
            {
                //不在事件流切换时调用SetAIAction，则不会引起Target变化
                ret = thisActionStatus.currEvent.Execute(eventParams, ref thisActionStatus.currEvent);
            }
            else
            {
                if (thisActionStatus.cooldownTime > Time.time)
                {
                    return AiRetVals.CONTINUE;
                }
                // A loopCount of -1 means no limit, while a positive count drops by one per round:
                // 2 allows two rounds, and the third round is refused because the count is 0.
                if (thisActionStatus.loopCount == 0)
                {
                    return AiRetVals.CONTINUE;
                }
                //开始新一轮事件流
                eventParams.self.AiSetCurrAction(this);
                if (thisActionStatus.loopCount != -1)
                {
                    thisActionStatus.loopCount--;
                }
                ret = events.Execute(eventParams, ref thisActionStatus.currEvent);
            }

            //处理本事件流结束
            if (thisActionStatus.currEvent == null)
            {
                //动作执行结束，清除当前动作
                eventParams.self.AiSetCurrAction(null);
            }

            // BREAK_ACTION stops only this action, so it becomes CONTINUE and the enclosing policy
            // item chain moves on to its next item.
            if (ret == AiRetVals.BREAK_ACTION)
            {
                ret = AiRetVals.CONTINUE;
            }

            return ret;
        }
    }

    public class AiPolicyItemHelper
    {
        public AiPolicyItem data;
        public AiPolicyItemHelper nextItem;
        public ExprBase conditions = null;
        public AiActionHelper action = null;
        public AiActionHelper elseAction = null;

        public AiPolicyItemHelper(AiPolicyItem cfg)
        {
            data = cfg;
        }

        public byte Execute(EventParams eventParams)
        {
            byte ret = AiRetVals.CONTINUE;
            // A missing condition counts as true; the evaluated result is turned into a bool with
            // Convert.ToBoolean.
            if (conditions == null || Convert.ToBoolean(conditions.Execute(eventParams)))
            {
                ret = action.Execute(eventParams);
            }
            else if (elseAction != null)
            {
                ret = elseAction.Execute(eventParams);
            }

            // Only CONTINUE falls through; any other code stops the chain and goes back to the
            // caller.
            if ((ret == AiRetVals.CONTINUE) && (nextItem != null) )
            {
                return nextItem.Execute(eventParams);
            }

            return ret;
        }
    }

    public class AiPolicyHelper
    {
        public AiPolicy data;
        public AiPolicyItemHelper entry = null;

        public AiPolicyHelper(AiPolicy cfg)
        {
            data = cfg;
        }

        public byte Execute(EventParams eventParams)
        {
            if (entry == null)
            {
                // Zero equals AiRetVals.CONTINUE, so a policy without an entry item lets its
                // caller go on.
                return 0;
            }

            return entry.Execute(eventParams);
        }
    }
}
