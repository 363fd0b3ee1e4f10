/*
 * Declares three enumerations: message_type and music_name number from zero in declaration order,
 * and link_type fixes values zero through five.
 */
using UnityEngine;

public enum message_type
{
    msg_oneMessage,
    msg_twoMessage
}

public enum music_name
{
    /// <summary>
    /// Inserting a member here shifts the implicit values of all later members.
    /// </summary>
    battle,
    main,
    choose,
    story,
    battle_boss,
    battle_pvp,
    levelup,
    hurt_s,
    hurt_f,
    recover,
    skillplay,
    miss,

}

public enum link_type
{
    name = 0,
    item = 1,
    general = 2,	//武将
    world_name = 3,	//世界聊天姓名
    legion_name = 4,	//军团聊天姓名
    private_name = 5,   //私人聊天姓名
}
