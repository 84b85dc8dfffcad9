/*
 * Five monster ranks numbered 0 to 4, with alias names on the first four values.
 */
using GameCommon;

public enum EliteTypes
{
    NORMALMoster,
    WhiteEliteMoster,
    GreenEliteMoster,
    BlueEliteMoster,
    PurpleEliteMoster,
    GENERAL = NORMALMoster,
    ELITE = WhiteEliteMoster,
    ELITE_I = GreenEliteMoster,
    /// <summary>
    /// BOSS equals BlueEliteMoster (3); PurpleEliteMoster (4) has no alias.
    /// </summary>
    BOSS = BlueEliteMoster,
}
