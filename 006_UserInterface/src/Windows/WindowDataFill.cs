/*
 * Each window's fields are filled from the local player's FullPlayerInfo and from config helpers.
 * Progress values become "current/max" texts, and slider fractions are guarded so a zero maximum
 * never divides. Windows with bound fields assign all of them first and call RefreshDataBinders
 * last.
 */
using GameObj;
using GameObj.Configs;
using UserInterface.Data;

namespace UserInterface.Windows
{
    // The data-filling halves of the partial windows: each reads the local player's data into the
    // window's widgets or bound fields.

    public partial class RoleInfoWindow
    {
        /// <summary>
        /// The maxima are stored in fields first, and the labels and sliders read them from there.
        /// For example, power 30 with a maximum of 120 shows "30/120" and a slider value of 0.25.
        /// </summary>
        private void OnRefreshData(LocalPlayer localPlayer)
        {
            FullPlayerInfo data = localPlayer.FullPlayerData;
            m_MaxPower = localPlayer.PlayerDataComponent.MaxPower;
            m_MaxEnergy = localPlayer.PlayerDataComponent.MaxEnergy;
            _vipLabel.text = data.vip_level_.ToString();
            _globLabel.text = data.gold_money_.ToString();
            _silverLabel.text = data.silver_money_.ToString();
            _levelLabel.text = data.level_.ToString();
            _powerLabel.text = data.power_ + "/" + m_MaxPower;
            _powerSlider.value = m_MaxPower > 0 ? (float)data.power_ / m_MaxPower : 0f;
            _energyLabel.text = data.energy_ + "/" + m_MaxEnergy;
            _energySlider.value = m_MaxEnergy > 0 ? (float)data.energy_ / m_MaxEnergy : 0f;
        }
    }

    public partial class LevelUpWindow
    {
        /// <summary>
        /// The window is shown with the level the role had (EnvDataMgr.OldLevel): the before labels
        /// show that level's limits, the level and the after labels the role's level now.
        /// </summary>
        private void RefreshData(short oldLevel)
        {
            // The new level comes from the live player and the old one from the caller, so when
            // both are equal the before and after labels match.
            short newLevel = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.level_;
            level.text = newLevel.ToString();
            FillLevelData(oldLevel, false);
            FillLevelData(newLevel, true);
        }
    }

    public partial class MonarchWindow
    {
        private void RefreshData()
        {
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            FullPlayerInfo data = player.FullPlayerData;
            playName = data.name_;
            playLevel = data.level_.ToString();
            // Experience is shown against the config amount for the current level.
            playExp = data.exp_ + "/" + LevelExpCfgHelper.Instance.GetPlayerExp(data.level_);
            playEnergy = data.energy_ + "/" + player.PlayerDataComponent.MaxEnergy;
            playPower = data.power_ + "/" + player.PlayerDataComponent.MaxPower;
            goldMoney = data.gold_money_.ToString();
            silverMoney = data.silver_money_.ToString();
            playVIP = data.vip_level_.ToString();
            // Both limits scale with the player's level, so level 20 with a ratio of 2 shows 40.
            growUpMax = (data.level_ * GlobalConstCfgHelper.Instance.strengthen_level_ratio).ToString();
            servantLevelMax = (data.level_ * GlobalConstCfgHelper.Instance.servant_float_level_).ToString();
            allFightPoint = data.fight_point_.ToString();

            // Open slots show their fight servant (or stay empty), the others their unlock level.
            sbyte fightNum = ServantCfgHelper.Instance.GetServantRuneLimit(data.level_).fight_out_count_;
            // For example, with fightNum 3 and five slots, slots 0 to 2 take servants and slots 3
            // and 4 get SetMask with their index.
            for (int i = 0; i < fightServantList.Count; ++i)
            {
                if (i >= fightNum)
                {
                    fightServantList[i].SetMask(i);
                    continue;
                }
                ServantItemData servant = null;
                // The key is the slot index as an sbyte. A missing key passes null to FillData.
                if (data.servant_bag_data_.fight_servant_guid_.ContainsKey((sbyte)i))
                {
                    servant = player.GetServantData(data.servant_bag_data_.fight_servant_guid_[(sbyte)i].guid_);
                }
                fightServantList[i].FillData(servant);
            }
            BeginLoad();
            RefreshDataBinders();
        }
    }

    public sealed partial class VipWindow
    {
        /// <summary>
        /// Fills the level, experience and money still needed for the next level, then the gift
        /// list; keepPage leaves the list on its page, otherwise it turns to the player's level.
        /// </summary>
        private void FlushAllData(bool keepPage)
        {
            FullPlayerInfo info = DataProvider.LocalFullPlayerData;
            short limit = GlobalConstCfgHelper.Instance.player_vip_level_limit_;
            // The next level is capped at the limit. VIP 3 with a limit of 15 shows 4, and VIP 15
            // shows 15.
            short nextLevel = (short)System.Math.Min(info.vip_level_ + 1, limit);
            long curExp = GetCurExpToNextLevel(info.vip_level_);
            long needExp = GetNeedVipExpSingle(nextLevel);
            curVipLevel.text = info.vip_level_.ToString();
            nextVipLevel.text = nextLevel.ToString();
            progressNum.text = curExp + "/" + needExp;
            // The remaining amount never goes below zero. With curExp 150 and needExp 200 it shows
            // 50, and the slider shows 0.75.
            needMoney.text = System.Math.Max(needExp - curExp, 0).ToString();
            // A need of zero shows a full bar, and overshoot is capped at 1.
            sliderObject.value = needExp > 0 ? System.Math.Min((float)curExp / needExp, 1f) : 1f;
            // The list keeps its page only when it already has a valid BeginIndex; otherwise it
            // starts at the player's VIP level.
            int begin = keepPage && listView.BeginIndex >= 0 ? listView.BeginIndex : info.vip_level_;
            listView.Refresh(begin, limit + 1);
        }
    }

    public sealed partial class PayWindow
    {
        private void FillVipData()
        {
            FullPlayerInfo info = DataProvider.LocalFullPlayerData;
            short nextLevel = (short)System.Math.Min(info.vip_level_ + 1, GlobalConstCfgHelper.Instance.player_vip_level_limit_);
            // Current experience is the total vip_exp_ minus VipWindow.GetNeedVipExp of the
            // current level.
            long curExp = info.vip_exp_ - VipWindow.GetNeedVipExp(info.vip_level_);
            long needExp = VipWindow.GetNeedVipExpSingle(nextLevel);
            curLVStr = info.vip_level_.ToString();
            nextLVStr = nextLevel.ToString();
            curExpStr = curExp + "/" + needExp;
            nextExpStr = System.Math.Max(needExp - curExp, 0).ToString();
            // Uses the same zero guard and cap as VipWindow's slider.
            explineValue = needExp > 0 ? System.Math.Min((float)curExp / needExp, 1f) : 1f;
            RefreshDataBinders();
        }
    }

    public sealed partial class UnsafeHUDWindow
    {
        /// <summary>
        /// Shows the rage value against its maximum; a full bar makes the rage button clickable.
        /// </summary>
        public void OnAngerChange(int angerVal)
        {
            if (_angerElement == null)
            {
                return;
            }
            int max = GlobalConstCfgHelper.Instance.anger_val_max_;
            if (_angerElement._angerSlider != null)
            {
                // A maximum of 0 gives an empty bar. Anger of 150 against 100 fills the bar and
                // shows "150/100".
                _angerElement._angerSlider.value = max > 0 ? System.Math.Min((float)angerVal / max, 1f) : 0f;
            }
            if (_angerElement._angerLabel != null)
            {
                _angerElement._angerLabel.text = angerVal + "/" + max;
            }
            // When the maximum is 0, this condition is always false, so the effect stays hidden.
            if (max > 0 && angerVal >= max)
            {
                _angerElement.ShowFullEffect();
            }
            else
            {
                _angerElement.HideFullEffect();
            }
        }
    }
}
