/*
 * Holds a left and a right weapon on named hang-point nodes of this object and drives the trail
 * effect found on each weapon. Equipping notifies every entry in components about the removal and
 * the addition, destroys the previous weapon, and instantiates a copy when CoreUtility.IsAsset
 * reports the input as an asset. The broken flag moves both weapons off their hang points onto
 * this object's own transform and back. The equip and skin-change paths apply that flag again
 * after they reattach a weapon. Trail on/off and the chosen trailStateList index are remembered,
 * so a newly equipped weapon's trail picks them up.
 */
using UnityEngine;
using System.Collections.Generic;
using EngineCommon.Assistant;
using CoreSystem.Assistant;

namespace EngineCommon.Components
{
    [AddComponentMenu(EngineUtility.ComponentPath + "WeaponComponent")]
    public sealed class WeaponComponent : ComponentBase
    {
        //武器拖尾管理
        public bool leftTrailEnabled = false;           // 左手武器拖尾开启状态
        public bool rightTrailEnabled = false;          // 右手武器拖尾开启状态
        /// <summary>
        /// Each entry carries left and right trail settings; entry 0 is the fallback for state -1
        /// or out-of-range states, and the Enable*Trail methods add a default entry when the list
        /// is empty.
        /// </summary>
        public List<WeaponsTrailInfo> trailStateList = new List<WeaponsTrailInfo>(); // 拖尾数据列表

        #region 私有数据段

        /// <summary>
        /// Awake overwrites both names with fixed bone names, and OnPostSkinChanged uses the stored
        /// names to look the hang points up again.
        /// </summary>
        [SerializeField, HideInInspector]
        private string m_LeftHangPointName = string.Empty;

        [SerializeField, HideInInspector]
        private string m_RightHangPointName = string.Empty;

        /// <summary>
        /// A null hang point makes the matching Equip method return false without touching the
        /// current weapon.
        /// </summary>
        [SerializeField, HideInInspector]
        private Transform m_LeftHangPoint = null;           // 左手附着点

        [SerializeField, HideInInspector]
        private Transform m_RightHangPoint = null;          // 右手附着点

        /// <summary>
        /// Weapons held here are owned by this component: replacing one through Equip, or
        /// destroying the component, destroys it with CoreUtility.Destroy.
        /// </summary>
        [SerializeField, HideInInspector]
        private Transform m_LeftWeapon = null;              // 左手武器

        [SerializeField, HideInInspector]
        private Transform m_RightWeapon = null;             // 右手武器

        /// <summary>
        /// Found on the weapon by ComponentHelper.Find on every non-null equip; while it is null
        /// the Enable*Trail methods only store their arguments.
        /// </summary>
        [SerializeField, HideInInspector]
        private TrailComponent m_LeftTrail = null;          // 左手武器拖尾组件

        [SerializeField, HideInInspector]
        private TrailComponent m_RightTrail = null;         // 右手武器拖尾组件

        /// <summary>
        /// Index into trailStateList kept across equips; -1 selects entry 0.
        /// </summary>
        [SerializeField, HideInInspector]
        private int m_LeftTrailState = -1;                  // 左手拖尾的状态索引

        [SerializeField, HideInInspector]
        private int m_RightTrailState = -1;                 // 右手拖尾的状态索引

        /// <summary>
        /// Only the Broken setter and the reattach paths write this flag; BrakeWeapon and
        /// MendWeapon read it as the state before the change.
        /// </summary>
        [SerializeField, HideInInspector]
        private bool m_CurrentBroken = false;               // 当前是否在破损

        #endregion 私有数据段

        #region 公有接口段

        /// <summary>
        /// 当前左手的武器.
        /// </summary>
        public Transform leftWeapon
        {
            get { return m_LeftWeapon; }
            // The bool result of EquipLeftWeapon is dropped, so an assignment with no left hang
            // point leaves the old weapon in place without reporting it.
            set { EquipLeftWeapon(value); }
        }

        /// <summary>
        /// 当前右手的武器.
        /// </summary>
        public Transform rightWeapon
        {
            get { return m_RightWeapon; }
            // As with leftWeapon, a failed equip is not reported to the caller.
            set { EquipRightWeapon(value); }
        }

        /// <summary>
        /// 左手所挂接的节点名称.
        /// </summary>
        public string leftHandingPointName
        {
            get { return m_LeftHangPointName; }
            set
            {
                m_LeftHangPointName = value;
                // The hang point is rebound first so OnLeftHandingPointNameChanged moves the
                // current weapon onto the new node; when the lookup yields null the weapon is left
                // unparented.
                m_LeftHangPoint = EngineCommon.Assistant.TransformHelper.FindChild(transform, m_LeftHangPointName);
                OnLeftHandingPointNameChanged();
            }
        }

        /// <summary>
        /// 右手所挂接的节点名称.
        /// </summary>
        public string rightHandingPointName
        {
            get { return m_RightHangPointName; }
            set
            {
                m_RightHangPointName = value;
                // Same rebinding as the left setter, for the right hang point and weapon.
                m_RightHangPoint = EngineCommon.Assistant.TransformHelper.FindChild(transform, m_RightHangPointName);
                OnRightHandingPointNameChanged();
            }
        }

        /// <summary>
        /// 武器是否破损.
        /// </summary>
        public bool Broken
        {
            get { return m_CurrentBroken; }
            set
            {
                // Both helpers compare against the old m_CurrentBroken, so they must run before
                // the flag is written; e.g. false to true runs BrakeWeapon's reparenting, while
                // true to true returns early and changes nothing.
                if (value)
                {
                    BrakeWeapon();
                }
                else
                {
                    MendWeapon();
                }

                m_CurrentBroken = value;
            }
        }

        /// <summary>
        /// 装备左手的武器.
        /// </summary>
        /// <param name="weaponTransform">
        /// 武器的Transform.
        /// </param>
        /// <returns>
        /// 如果装备成功则返回true，否则返回false.
        /// </returns>
        public bool EquipLeftWeapon(Transform weaponTransform)
        {
            // Reassigning the current weapon, or null when nothing is equipped, does nothing and
            // reports success.
            if (weaponTransform == m_LeftWeapon)
            {
                return true;
            }

            // Without a hang point the equip fails before anything is destroyed, so the old weapon
            // stays attached.
            if (null == m_LeftHangPoint)
            {
                return false;
            }

            if (null != m_LeftWeapon)
            {
                // Listeners hear about the removal while the old weapon still exists, before it is
                // destroyed.
                for (int i = 0; i < components.Count; ++i)
                {
                    components[i].OnChildRemoved(m_LeftWeapon, false);
                }

                CoreUtility.Destroy(m_LeftWeapon);
                m_LeftWeapon = null;
            }

            m_LeftWeapon = weaponTransform;
            // Passing null unequips: the old weapon is already gone, and the trail and broken
            // handling below are skipped.
            if (null == weaponTransform)
            {
                return true;
            }

            // An asset is cloned, so the scene copy rather than the asset is parented and later
            // destroyed; a scene object is used as passed and becomes owned here.
            if (CoreUtility.IsAsset(m_LeftWeapon))
            {
                m_LeftWeapon = Instantiate(m_LeftWeapon) as Transform;
            }

            EngineCommon.Assistant.TransformHelper.AttachChild(m_LeftHangPoint, m_LeftWeapon, true);
            EngineCommon.Assistant.TransformHelper.NormalizeTransform(m_LeftWeapon);

            for (int i = 0; i < components.Count; ++i)
            {
                components[i].OnChildAdded(m_LeftWeapon, false);
            }

            // The trail is searched on the new weapon each time, and the remembered on/off flag
            // and state index are applied to it so it matches the previous trail setup.
            m_LeftTrail = ComponentHelper.Find(m_LeftWeapon, typeof(TrailComponent)) as TrailComponent;
            EnableLeftTrail(leftTrailEnabled, m_LeftTrailState);

            // 如果当前的武器出现了破损，则把武器脱离出来
            if (m_CurrentBroken)
            {
                // The new weapon was just attached to the bone, so while broken it must be pulled
                // back off. BrakeWeapon returns early when m_CurrentBroken is already set, so the
                // flag is cleared around this call.
                m_CurrentBroken = false;
                BrakeWeapon();
                m_CurrentBroken = true;
            }

            return true;
        }

        /// <summary>
        /// 装备右手的武器.
        /// </summary>
        /// <param name="weaponTransform">
        /// 武器的Transform.
        /// </param>
        /// <returns>
        /// 如果装备成功则返回true，否则返回false.
        /// </returns>
        public bool EquipRightWeapon(Transform weaponTransform)
        {
            // Follows EquipLeftWeapon step for step, using the right hang point, weapon, trail and
            // trail state.
            if (weaponTransform == m_RightWeapon)
            {
                return true;
            }

            if (null == m_RightHangPoint)
            {
                return false;
            }

            if (null != m_RightWeapon)
            {
                for (int i = 0; i < components.Count; ++i)
                {
                    components[i].OnChildRemoved(m_RightWeapon, false);
                }

                CoreUtility.Destroy(m_RightWeapon);
                m_RightWeapon = null;
            }

            m_RightWeapon = weaponTransform;
            if (null == weaponTransform)
            {
                return true;
            }

            if (CoreUtility.IsAsset(m_RightWeapon))
            {
                m_RightWeapon = Instantiate(m_RightWeapon) as Transform;
            }

            EngineCommon.Assistant.TransformHelper.AttachChild(m_RightHangPoint, m_RightWeapon, true);
            EngineCommon.Assistant.TransformHelper.NormalizeTransform(m_RightWeapon);

            for (int i = 0; i < components.Count; ++i)
            {
                components[i].OnChildAdded(m_RightWeapon, false);
            }

            m_RightTrail = ComponentHelper.Find(m_RightWeapon, typeof(TrailComponent)) as TrailComponent;
            EnableRightTrail(rightTrailEnabled, m_RightTrailState);

            // 如果当前的武器出现了破损，则把武器脱离出来
            if (m_CurrentBroken)
            {
                // As on the left: the flag is cleared so BrakeWeapon runs, then restored.
                m_CurrentBroken = false;
                BrakeWeapon();
                m_CurrentBroken = true;
            }

            return true;
        }

        /// <summary>
        /// 切换左手拖尾特效显示状态.
        /// 继承此方法可以添加一些特殊的状态转化.
        /// <see cref="EnableLeftTrail(bool, int)"/>
        /// </summary>
        /// <param name="isEnable">
        /// 左手武器拖尾特效是否开启.
        /// </param>
        public void EnableLeftTrail(bool isEnable)
        {
            // Passing -1 selects entry 0 and also replaces the remembered state, so a later equip
            // uses entry 0 too.
            EnableLeftTrail(isEnable, -1);
        }

        /// <summary>
        /// 切换左手拖尾特效显示状态.
        /// </summary>
        /// <param name="isEnable">
        /// 是否开启拖尾特效显示.
        /// </param>
        /// <param name="state">
        /// 状态索引.
        /// </param>
        public void EnableLeftTrail(bool isEnable, int state)
        {
            // Flag and state are stored before the null check, so a weapon equipped later applies
            // them even when no trail exists now.
            leftTrailEnabled = isEnable;
            m_LeftTrailState = state;

            if (null == m_LeftTrail)
            {
                return;
            }

            // Makes sure entry 0 exists for the fallback below; the new entry comes from
            // WeaponsTrailInfo's parameterless constructor.
            if (trailStateList.Count == 0)
            {
                trailStateList.Add(new WeaponsTrailInfo());
            }

            WeaponTrailInfo weaponTrailInfo = null;
            // With three entries, state 2 uses entry 2, while -1 or 5 fall back to entry 0.
            if (state == -1 || state >= trailStateList.Count)
            {
                weaponTrailInfo = trailStateList[0].left;
            }
            else
            {
                weaponTrailInfo = trailStateList[state].left;
            }

            // Turning off only fades out over the entry's fadeoutTime; the other trail settings
            // keep their current values.
            if (!isEnable)
            {
                m_LeftTrail.FadeOut(weaponTrailInfo.fadeoutTime);
            }
            else
            {
                // Turning on copies the entry's settings onto the trail, with threshold becoming
                // minDistance, forces Always3D and then fades in over fadeinTime.
                m_LeftTrail.length = weaponTrailInfo.length;
                m_LeftTrail.lifeFactor = weaponTrailInfo.lifeFactor;
                m_LeftTrail.minDistance = weaponTrailInfo.threshold;
                m_LeftTrail.startColor = weaponTrailInfo.startColor;
                m_LeftTrail.endColor = weaponTrailInfo.endColor;
                m_LeftTrail.directionType = TrailComponent.DirectionType.Always3D;
                m_LeftTrail.FadeIn(weaponTrailInfo.fadeinTime);
            }
        }

        /// <summary>
        /// 切换右手拖尾特效显示状态.
        /// 继承此方法可以添加一些特殊的状态转化.
        /// <see cref="EnableRightTrail(bool, int)"/>
        /// </summary>
        /// <param name="isEnable">
        /// 右手武器拖尾特效是否开启.
        /// </param>
        public void EnableRightTrail(bool isEnable)
        {
            // As in the left overload, -1 picks entry 0 and is stored as the state.
            EnableRightTrail(isEnable, -1);
        }

        /// <summary>
        /// 切换右手拖尾特效显示状态.
        /// </summary>
        /// <param name="isEnable">
        /// 是否开启拖尾特效显示.
        /// </param>
        /// <param name="state">
        /// 状态索引.
        /// </param>
        public void EnableRightTrail(bool isEnable, int state)
        {
            // Mirrors EnableLeftTrail(bool, int), reading each entry's right settings and driving
            // the right trail.
            rightTrailEnabled = isEnable;
            m_RightTrailState = state;

            if (null == m_RightTrail)
            {
                return;
            }

            if (trailStateList.Count == 0)
            {
                trailStateList.Add(new WeaponsTrailInfo());
            }

            WeaponTrailInfo weaponTrailInfo = null;
            if (state == -1 || state >= trailStateList.Count)
            {
                weaponTrailInfo = trailStateList[0].right;
            }
            else
            {
                weaponTrailInfo = trailStateList[state].right;
            }

            if (!isEnable)
            {
                m_RightTrail.FadeOut(weaponTrailInfo.fadeoutTime);
            }
            else
            {
                m_RightTrail.length = weaponTrailInfo.length;
                m_RightTrail.lifeFactor = weaponTrailInfo.lifeFactor;
                m_RightTrail.minDistance = weaponTrailInfo.threshold;
                m_RightTrail.startColor = weaponTrailInfo.startColor;
                m_RightTrail.endColor = weaponTrailInfo.endColor;
                m_RightTrail.directionType = TrailComponent.DirectionType.Always3D;
                m_RightTrail.FadeIn(weaponTrailInfo.fadeinTime);
            }
        }

        #endregion 公有接口段

        #region 生命周期段

        /// <summary>
        /// 逻辑循环，初始化.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            // Any serialized names are overwritten here, so the hang points always start from
            // these two names; the name setters can change them later.
            m_LeftHangPointName = "Bone L Weapen";
            m_RightHangPointName = "Bone R Weapen";

            // Hang points are resolved here and looked up again only by the name setters and
            // OnPostSkinChanged.
            m_LeftHangPoint = EngineCommon.Assistant.TransformHelper.FindChild(transform, m_LeftHangPointName);
            m_RightHangPoint = EngineCommon.Assistant.TransformHelper.FindChild(transform, m_RightHangPointName);
        }

        /// <summary>
        /// 逻辑循环，销毁.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Held weapons are destroyed with the component; unlike Equip, this path makes no
            // OnChildRemoved calls.
            if (null != m_LeftWeapon)
            {
                CoreUtility.Destroy(m_LeftWeapon);
                m_LeftWeapon = null;
            }

            if (null != m_RightWeapon)
            {
                CoreUtility.Destroy(m_RightWeapon);
                m_RightWeapon = null;
            }
        }

        #endregion 生命周期段

        #region 事件处理段

        /// <summary>
        /// 左手附着名称改变事件.
        /// </summary>
        private void OnLeftHandingPointNameChanged()
        {
            if (null == m_LeftWeapon)
            {
                return;
            }

            // Detaching first means a weapon whose new hang point is null ends up at the scene
            // root instead of staying on the old node.
            m_LeftWeapon.parent = null;

            if (null != m_LeftHangPoint)
            {
                EngineCommon.Assistant.TransformHelper.AttachChild(m_LeftHangPoint, m_LeftWeapon, true);
                EngineCommon.Assistant.TransformHelper.NormalizeTransform(m_LeftWeapon);
            }
        }

        /// <summary>
        /// 右手附着名称改变事件.
        /// </summary>
        private void OnRightHandingPointNameChanged()
        {
            // Mirrors OnLeftHandingPointNameChanged for the right weapon and hang point.
            if (null == m_RightWeapon)
            {
                return;
            }

            m_RightWeapon.parent = null;

            if (null != m_RightHangPoint)
            {
                EngineCommon.Assistant.TransformHelper.AttachChild(m_RightHangPoint, m_RightWeapon, true);
                EngineCommon.Assistant.TransformHelper.NormalizeTransform(m_RightWeapon);
            }
        }

        /// <summary>
        /// 武器破损事件.
        /// </summary>
        private void BrakeWeapon()
        {
            // Guards against a second break; callers that must detach again after reattaching
            // clear the flag around the call.
            if (m_CurrentBroken)
            {
                return;
            }

            if (null != m_LeftWeapon)
            {
                // Setting the parent to this object's own transform takes the weapon off its hang
                // point while keeping it in this hierarchy, so it no longer follows that node.
                m_LeftWeapon.parent = transform;
            }

            if (null != m_RightWeapon)
            {
                m_RightWeapon.parent = transform;
            }
        }

        /// <summary>
        /// 武器脱离破损事件.
        /// </summary>
        private void MendWeapon()
        {
            // Only a broken state is mended; the name-change handlers put each weapon back on its
            // resolved hang point, or leave it unparented when that point is null.
            if (!m_CurrentBroken)
            {
                return;
            }

            OnLeftHandingPointNameChanged();
            OnRightHandingPointNameChanged();
        }

        /// <summary>
        /// 蒙皮即将改变事件.
        /// </summary>
        /// <param name="newSkinObject">
        /// 新的蒙皮GameObject.
        /// </param>
        internal override void OnPreSkinChanged(GameObject newSkinObject)
        {
            base.OnPreSkinChanged(newSkinObject);

            // The weapons are moved onto this transform before the skin changes, so they no longer
            // hang under the current skin's nodes; OnPostSkinChanged moves them back.
            if (null != m_LeftWeapon)
            {
                EngineCommon.Assistant.TransformHelper.AttachChild(transform, m_LeftWeapon);
            }

            if (null != m_RightWeapon)
            {
                EngineCommon.Assistant.TransformHelper.AttachChild(transform, m_RightWeapon);
            }
        }

        /// <summary>
        /// 蒙皮改变后事件.
        /// </summary>
        /// <param name="renderers">
        /// 新的蒙皮网格列表.
        /// </param>
		internal override void OnPostSkinChanged(Renderer[] renderers)
		{
            base.OnPostSkinChanged(renderers);

            // Hang points are looked up again by the stored names in the changed hierarchy; a
            // weapon whose point is not found stays on this transform.
            m_LeftHangPoint = EngineCommon.Assistant.TransformHelper.FindChild(transform, m_LeftHangPointName);
            m_RightHangPoint = EngineCommon.Assistant.TransformHelper.FindChild(transform, m_RightHangPointName);

            if (null != m_LeftHangPoint && null != m_LeftWeapon)
            {
                EngineCommon.Assistant.TransformHelper.AttachChild(m_LeftHangPoint, m_LeftWeapon, true);
                EngineCommon.Assistant.TransformHelper.NormalizeTransform(m_LeftWeapon);
            }

            if (null != m_RightHangPoint && null != m_RightWeapon)
            {
                EngineCommon.Assistant.TransformHelper.AttachChild(m_RightHangPoint, m_RightWeapon, true);
                EngineCommon.Assistant.TransformHelper.NormalizeTransform(m_RightWeapon);
            }

            // BrakeWeapon skips when m_CurrentBroken is true, so the flag is cleared around the
            // call to pull a broken weapon off the bone it was just attached to.
            if (m_CurrentBroken)
            {
                m_CurrentBroken = false;
                BrakeWeapon();
                m_CurrentBroken = true;
            }
        }

        #endregion 事件处理段
	}
}
