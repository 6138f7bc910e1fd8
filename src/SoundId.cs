/// <summary>
/// Sound ids. The value is the row id of SoundInfoPO; a sole sound adds its own id to it, so the ids
/// are spaced apart.
/// </summary>
public enum SoundId
{
    home_bgm = 1000,
    battle_bgm = 2000,
    battle_start_sound = 3000,
    battle_repeal_sound = 4000,
    battle_write_sound = 5000,
    battle_sure_sound = 6000,
    battle_error_sound = 7000,
    battle_over_sound = 8000,
    game_uplv_sound = 9000,
    chat_zxhb_sound = 10000,
    chat_qhb_sound = 11000,
}
