// Enums and constant sets that the windows name and no other file of the project holds; values
// follow the code's hints (qualities 0 white .. 5 orange as ServantQualities, item kinds as
// ItemTypes), else they run in order.

public enum ACTIVITY_CLASS_ID { DEFEND_ACTIVITY = ActivityType.DefendActivity }
public enum ACTIVITY_EAT_TYPE { EAT_W_CAN = EatChickenType.LUNCH, EAT_WAN_CAN = EatChickenType.DINNER }
public enum ActivityTypes { GREEN_DRAGON = ActivityType.ACTIVITY_TYPE_DRAGON_TOWER, SIGN_IN = ActivityType.SignActivity }
public enum AttrType { External_Attr }
// The activity window's panels by the activity ids its list items tag them with
// (ActivityEventDataProvider: 0 the treasure bowl, 1 the dragon tower, 3 the sign-in remark, 4 the
// feast); the window leaves the other two out of its list.
public enum CampaignTypes { LOGIN = ActivityType.JBPActivity, REMARK = ActivityType.SignActivity, MAYDAY = ActivityType.DefendActivity, LUCKEAT = ActivityType.EatChickenActivity, SIGN = ActivityType.CostSignActivity, KARVA = ActivityType.TaskActivity }
// A task list entry's state_: -1 handed in, 1 done and waiting to be handed in (TaskStates).
public enum DAILY_ITEM_STATUS { CAN_RECEIVE = Data.TaskStates.TS_COMPLETED, COMPLETE = -1 }
public enum DefendActivityStatus { OVER = DragonTowerGameState.Over }
public enum ECommodityType { ECT_MAXHP, ECT_ATTACK, ECT_DEFEND, ECT_CURHP }
public enum EMAIL_ITEM_TYPE
{
    E_EMAIL_ITEM_TYPE_NORMAL = 0,
    E_EMAIL_ITEM_TYPE_EQUIP = 1,
    E_EMAIL_ITEM_TYPE_TALENT = 2,
    E_EMAIL_ITEM_TYPE_GIFTBOX,
    E_EMAIL_ITEM_TYPE_SERVANT,
}
public enum ESkillPos { NORMAL_ATTACK, MASSIVE_ATTACK, ANCHOR_SKILL }
public enum ETrainType { TRAIN_TYPE_ATTACK, TRAIN_TYPE_DEFENSE, TRAIN_TYPE_HP }
public enum EnumAdditionEffect
{
    ADDITION_EFFECT_IMPACT, ADDITION_EFFECT_PAIN, ADDITION_EFFECT_SNOWY, ADDITION_EFFECT_BLIZZARD,
    ADDITION_EFFECT_ASSIMILATE, ADDITION_EFFECT_BALEFULNESS, ADDITION_EFFECT_BEZERK, ADDITION_EFFECT_BLOODYATTACK,
    ADDITION_EFFECT_CORRODE, ADDITION_EFFECT_DEADLY, ADDITION_EFFECT_DESOLATE, ADDITION_EFFECT_ECLIPSE,
    ADDITION_EFFECT_PURE, ADDITION_EFFECT_REVIVE, ADDITION_EFFECT_VENOMOUS, ADDITION_EFFECT_WINDMILL,
    ADDITION_MONSTER_EFFECT_CONFUSION, ADDITION_MONSTER_EFFECT_CHARMED,
}
public enum EnumHeroShopType { HST_STRENGTH }
public enum EnumTrainType { TYPE_ATTACK, TYPE_DEFENSE, TYPE_HP }
public enum EnumUpdateSourceFlag { SKILL_UPGRADE = UserInterface.Data.UpdateSourceType.SERVANTSKILLUP, TRAIN_UPGRADE = UserInterface.Data.UpdateSourceType.SERVANTTRAIN }
public enum EquipQualityType { WHITE = EquipQulityColors.WHITE, GREEN = EquipQulityColors.GREEN }
public enum FateType { FATE_TYPE_2_SERVANT, FATE_TYPE_2_EQUIP, FATE_TYPE_2_TALENT }
public enum GuideEffect_Type { FingerEffect }
public enum GuideTriggerType { GUIDE_LEVEL_UP, TASK = 2 }
public enum HeadTipsContentMask { NameMask = 1, NormalHPMask = 2, BossHPMask = 4 }
public enum HegemonyProduceItem { CONSTRUCT_MATERIAL = HegemonyProduceType.WOOD }
public enum HeroAttributeType { DEFEND = BaseAttrType.DEF }
public enum HeroItemPosition { LEFT, RIGHT }
public enum ISeeLayout { LayoutEquip_NoDetails }
public enum InheritAttrType { POTENTIAL, HEALTH, ATTRACT, DEFEND, GROWING_HP, GROWING_ATK, GROWING_DEF }
public enum ItemCellOptionType { OPTION_SHOW_EVERYTHING }
public enum ItemCount { Mask }
public enum ItemObjectType { Equip = 1 }
public enum ItemQuality { STATE_INITIAL, STATE_MASTER, STATE_PERFECTION }
public enum ItemQualityType { White = EquipQulityColors.WHITE, Green = EquipQulityColors.GREEN, Blue = EquipQulityColors.BLUE, Purple = EquipQulityColors.PURPLE }
public enum ItemTypeFlag { ItemTypeNormal }
public enum ItemUseContextTypes { PK_QUICK_BAR }
public enum MapDataType { Quality = ExtraAttr.QUALITY_COLOR, Star = ExtraAttr.EQUIP_STAR, StrenLevel = ExtraAttr.EQUIP_STRENGTHEN }
public enum MergeServantState { MergeServantState_Mustache = ServantStatus.SERVANT_FIGHTTING, MergeServantState_Support = ServantStatus.SERVANT_ASSIST }
public enum NewShopType { FEAT_EXCHANGE }
public enum POPUP_BUTTON { POPUP_BUTTON_TWO }
public enum PackType { GOLD }
public enum RECHARGE_EXTRA_DATA { RECHARGE_GOLD }
public enum RESOURCE_TYPE { RT_GOLD, RT_SILVER }
public enum REWARD_LIST_TYPE
{
    REWARD_EXP = UserInterface.Windows.RewardListItemData.type_exp, REWARD_GOLD = UserInterface.Windows.RewardListItemData.type_gold,
    REWARD_SILVER = UserInterface.Windows.RewardListItemData.type_coin, REWARD_ITEM = UserInterface.Windows.RewardListItemData.type_item,
}
public enum RemarkType { REMARK_TYPE_ACTIVITY }
public enum ResourceProducerType { XiaoChang = HegemonyProduceType.TRAINITEM, MuKu = HegemonyProduceType.SKILLITEM, JunJiYin = HegemonyProduceType.EMPLOYITEM }
public enum ResourceType { POWER = HegemonyLevelExpendType.WOOD }
/// <summary>The value a shop query's reply commands its window with (GetShopInfoRsp sends 1, as HeroShopWindow reads it).</summary>
public enum ResultData { Success = 1 }
public enum SHELF_ITEM_FLAG { SHOP_HOT_ON }
public enum SHOW_ITEM_CASE { ITEM_CASE_SHOP }
public enum ServantBagGridType { FIGHT, ASSIST }
// A servant's status_ is a ServantStatus: the merge list leaves out gone and embattled servants,
// the power transfer list fighting and assisting ones.
public enum ServantItemStatus { STATUS_RESOLVE = ServantStatus.SERVANT_DELETE, STATUS_BUILD_DEFENDER = ServantStatus.SERVANT_PLATTING, STATUS_HISTORical = ServantStatus.SERVANT_DELETE }
public enum ServantStatusTypes { SERVANT_STATUS_OUT = ServantStatus.SERVANT_FIGHTTING, SERVANT_STATUS_WATER = ServantStatus.SERVANT_ASSIST }
public enum ShopType { SHOP_COMMODITY, SHOP_GIFT, SHOP_GOLD, STT_ITEM_SHOP }
public enum StarAttrTypeEnum { SATE_STAR }
public enum TASK_TYPE { TASK_MAIN, TASK_DAILY, TASK_ACHIEVEMENT }
public enum TalentMainType { Passive_Talent, Active_Talent }
public enum TaskDataType { Main }
public enum TrainRecordType { STRENGTH_ADD, INTELLIGENCE_ADD, PHYSIQUE_ADD }
public enum TrainType { STRENGTH, SKILL, INNERKNOW }
public enum TrainingAttrType { HP, ATK, DEF }
public enum UIAssetType { UITEXTURE }
public enum UIColor { White, Green, Blue, Purple, Gold, Orange }

/// <summary>Placeholder kinds passed to UIGridItem.ShowItemInfo(item, icontype).</summary>
public static class Branch { public const int ALL = 0; }
public static class EVENT_ITEM_STATUS { public const int EQUIPD = 0; }
public static class ItemAmountShowType { public const int NotLimit = 0; }
/// <summary>Talent slots passed to UIGridItem.ShowTalentInfo(item, pos).</summary>
public static class TALENT_POINT_TYPE { public const sbyte TPT_NONE = 0; }

/// <summary>Shelf, item and reward kinds that the shop and mission windows read under ErrorCode.</summary>
public static class ErrorCode
{
    public enum ITEM_TYPE { ITEM_TYPE_COST = 0, ITEM_TYPE_EQUIP = 1, ITEM_TYPE_LEADER }
    public enum SHELF_TYPE { SHELF_TYPE_HERO_ITEM, SHELF_TYPE_SUPPORT_ITEM }
    public enum BATTLE_REWARD_TYPE { BATTLE_REWARD_STEP_GENERAL, BATTLE_REWARD_STEP_TEACHER }
    // Bit numbers of a chapter's battle_pass_reward_, as BattlePassRewaedEnum numbers them.
    public enum BATTLE_REWARD_MASK
    {
        BATTLE_REWARD_MASK_STAR_GENERAL = BattlePassRewaedEnum.NormalPerfectReward, BATTLE_REWARD_MASK_TIME_GENERAL = BattlePassRewaedEnum.NormalPassReward,
        BATTLE_REWARD_MASK_STAR_TEACHER = BattlePassRewaedEnum.ElitePerfectReward, BATTLE_REWARD_MASK_TIME_TEACHER = BattlePassRewaedEnum.ElitePassReward,
    }
}

/// <summary>Item kinds, talent slots and scene kinds read under GameConstants.</summary>
public static class GameConstants
{
    public enum ItemType { ITEM_TYPE_SIMPLE = ItemTypes.ITEM_STUFF, ITEM_TYPE_EQUIP = ItemTypes.ITEM_EQUIP, ITEM_TYPE_TALENT = ItemTypes.ITEM_TALENT }
    public enum TalentPosFlag { TPF_Null }
    public enum SceneType { ST_Home = SceneTypes.SCENE_SAFE }
}

/// <summary>Equipment kinds read under Equipment.E_TYPE.</summary>
public static class Equipment
{
    public static class E_TYPE { public const short SOUL_JADE = 1; }
}

/// <summary>Kinds of a servant-show entry's type_code_ and of config items.</summary>
public static class ITEM_TYPE
{
    public const short ITEM_TYPE_ITEMBOX = 0;
    public const short COVENANT_FRAG = 2;
}

namespace UserInterface
{
    public enum ACTIVITY_TYPE { EAT_CHICKEN = ActivityType.EatChickenActivity }
}

namespace UserInterface.Data
{
    public static class EquipAttributeCfgAttrHelper
    {
        public enum EQUIP_ATTRIBUTE_TYPE { BASE_ATK_VALUE_MK }
    }
}

namespace GameObj
{
    public enum EItemType { Type_Equip = ItemTypes.ITEM_EQUIP, Type_Talent = ItemTypes.ITEM_TALENT }

    /// <summary>Where an item cell sits; UIGridItem.ShowItemInfo uses it to pick the empty cell's icon (9 as everywhere else).</summary>
    public enum ItemMountpoint { ITEM_SCROLLWINDOW_REWARD_MAIN_TASK = 9 }
}

/// <summary>Scene kinds compared with ISceneOpInterface.GetSceneType().</summary>
public static class SceneType
{
    public const sbyte GT_TreatmentMap = 0;
    public const sbyte GT_AvgUnknownLandscapeMap = 1;
    public const sbyte GT_BossTrainMap_Scene = 2;
}

public enum ShopTypes { ST_STAMINA, SHOP_TYPE_POINT, SHOP_TYPE_CURRENCY, SHOP_TYPE_ARENA, SHOP_TYPE_BATTLE_FIELD, SHOP_TYPE_MALL }

/// <summary>Bag blocks as LocalPlayer reads them: 1 holds the equipment, 2 the talents.</summary>
public static class BagType
{
    public const sbyte ITEM = (sbyte)BlockType.STUFF_BLOCK;
    public const sbyte EQUIP_BAG = (sbyte)BlockType.EQUIP_BLOCK;
}
public static class ItemBlockType { public const sbyte Equipment = (sbyte)BlockType.EQUIP_BLOCK; }
public static class PackageBlock { public const sbyte Talent = (sbyte)BlockType.TALENT_BLOCK; }

/// <summary>Extra attribute indexes that CalcFunctionHelper.GetEquipExAttr(sbyte, item) reads.</summary>
public static class EquipAttrType { public const sbyte QUALITY = (sbyte)ExtraAttr.QUALITY_COLOR; }
public static class EquipExAttrType
{
    public const sbyte Quality = (sbyte)ExtraAttr.QUALITY_COLOR;
    public const sbyte Level = (sbyte)ExtraAttr.EQUIP_STAR;
    public const sbyte Lv = (sbyte)ExtraAttr.EQUIP_STRENGTHEN;
    public const sbyte EquipAllExp = (sbyte)ExtraAttr.MIX_EXP;
}
public static class ExAttrType { public const sbyte EX_ATTR_EQUIP_SOUL_EQUIP_TYPE = 4; }

/// <summary>Servant states compared with ServantItemData.status_.</summary>
public static class CreatureStatus
{
    public const sbyte SERVANT_STATUS_READY = (sbyte)ServantStatus.SERVANT_ASSIST;
    public const sbyte SERVANT_STATUS_BATTLE = (sbyte)ServantStatus.SERVANT_FIGHTTING;
}
