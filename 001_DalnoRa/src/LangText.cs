/*
 * Fills the Text component on the same GameObject with a localized string and the shared font from
 * PuzzleMatchManager.instance. Awake caches the Text first, so that Start can then call SetText.
 * SetText is public, so other code can call it again later to refresh the text and font. The
 * lookup key is either the free keyString, when the enum is set to None, or the chosen enum name
 * in lowercase.
 */
using DalnoRa.Core;
using DalnoRa.Game.Common;
using UnityEngine;
using UnityEngine.UI;

public class LangText : MonoBehaviour
{
    [SerializeField] private textKey key = textKey.min;
    /// <summary>
    /// Read only when key is None and this string is not empty.
    /// </summary>
    [SerializeField] private string keyString;
    /// <summary>
    /// Enum names double as localization keys after lowercasing, so
    /// EnergyBall_text_booster_open_popup looks up "energyball_text_booster_open_popup" and
    /// continue_ keeps its trailing underscore. Unity stores the chosen value as its integer, so
    /// inserting or reordering members changes which key existing components point to.
    /// </summary>
    private enum textKey
    {
        min,
        minutes,
        day,
        in_week,
        get,
        play,
        exit,
        to_accept,
        conditions,
        privacy_policy,
        terms_of_use,
        repeat,
        continue_,
        level,
        all,
        cap_header_sale_popup,
        text_sale_popup,
        text_all_levels_passed_popup,
        cap_header_booster_open_popup,
        EnergyBall_header2_booster_open_popup,
        EnergyBall_text_booster_open_popup,
        RocketHorizontal_header2_booster_open_popup,
        RocketHorizontal_text_booster_open_popup,
        RocketVertical_header2_booster_open_popup,
        RocketVertical_text_booster_open_popup,
        cap_header_buy_coins_popup,
        cap_header_buy_lives_popup,
        text_buy_lives_popup,
        cap_header_daily7_reward_popup,
        text_daily7_reward_popup,
        text_exit_exit_game_popup,
        text_exit_game_popup,
        cap_header_fb_like_popup,
        cap_header_GDPR_popup,
        text_GDPR_popup,
        cap_header_gift_popup,
        cap_header_info_popup,
        cap_header_internet_error_popup,
        text_internet_error_popup,
        cap_header_language_popup,
        cap_header_lose_popup,
        cap_header_moves_popup,
        cap_header_delete_3lines_popup,
        text_delete_3lines_popup,
        text_not_active_ball_shop_popup,
        cap_header_not_active_booster_popup,
        text_not_active_booster_popup,
        cap_header_pause_popup,
        cap_header_rate_game_popup,
        cap_header_settings_popup,
        sounds,
        music,
        notifications,
        buttons_send,
        buttons_restore_purchases,
        cap_header_shop_balls_popup,
        random_text_shop_balls_popup,
        selected_text_shop_balls_popup,
        text_start_game_popup_me,
        cap_header2_vip_gift_popup,
        cap_header_vip_popup,
        cap_header2_vip_popup,
        textheader1_vip_popup,
        text1_vip_popup,
        textheader2_vip_popup,
        text2_vip_popup,
        textheader3_vip_popup,
        text3_vip_popup,
        cap_header_win_popup,
        text_win_popup,
        arab,
        timer_text_spin_wheel_popup,
        cap_header_spin_wheel_popup,
        novideo_text_alert_popup,
        cap_header_safe_popup,
        full,
        hard,
        None
    }
    private Text text_comp;
    [SerializeField] private bool isIOS;
    private Font font;
    private void Awake()
    {
        // Stays null if no Text is attached, and SetText then does nothing.
        text_comp = GetComponent<Text>();
    }

    private void Start()
    {
        SetText();
    }

    public void SetText()
    {
        if (text_comp != null)
        {
            // The font is replaced on every call, before the text, so a refresh also picks up the
            // manager's current font.
            text_comp.font = PuzzleMatchManager.instance.font;
            // With key None and an empty keyString, control falls to the else branch, which looks
            // up "none".
            if (key == textKey.None && keyString != "")
            {
                text_comp.text = LocalizationSupport.GetString(keyString);
            }
            else
            {
                text_comp.text = LocalizationSupport.GetString(key.ToString().ToLower());
            }
        }

    }
}
