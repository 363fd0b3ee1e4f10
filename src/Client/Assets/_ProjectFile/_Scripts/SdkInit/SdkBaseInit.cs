/*
 * Holds nested parameter classes, one per login channel. Each has only public fields such as
 * tokens, session or user ids, timestamps and signatures. With LitJson's mapper, public fields are
 * matched to JSON keys by name, so these field names must match the keys exactly. The classes
 * carry no behaviour of their own.
 */
using UnityEngine;
using LitJson;

public class SdkJsonParam
{
    public class SelsarenLoginParam
    {
        public string userName;
        public string password;
        /// <summary>
        /// `isQuickGame` and `time` are the only int fields in these classes; every other parameter
        /// here is a string.
        /// </summary>
        public int isQuickGame;
        public int time;
    }

    public class UcLoginParam
    {
        public string sid;
    }

    public class DcnLoginParam
    {
        public string token;
        public string mid;
    }

    public class V91LoginParam
    {
        public string sessionId;
        public string uin;
    };

    public class MiLoginParam
    {
        public string uid;
        public string session;
    };

    public class LeDouParam
    {
        public string openId;
        public string session_id;
    };

    public class CwLoginParam
    {
        public string openId;
        public string ip;
        public string port;
        public string timestamp;
        /// <summary>
        /// Signatures here sit next to a timestamp or time field in each class that has one.
        /// </summary>
        public string sign;

    };

    public class EgameLoginParam
    {
        public string userAccount;
        public string time;
        public string sign;
    };

    public class CmgeLoginParam
    {
        public string userId;
        public string timestamp;
        public string sign;
    };

    public class FeiliuLoginParam
    {
        public string uuid;
        public string sign;
        public string timestamp;
    };

    public class AnZhiLoginParam
    {
        public string userAccount;
        public string time;
        public string sign;
    };

    public class GGGLoginParam
    {
        public string sid;
    };

    public class BaoRuanLoginParam
    {
        public string token;
    };

    public class WanDouJiaSdkLoginParam
    {
        public string token;
        public string uid;
    };

    public class DuoKuSdkLoginParam
    {
        public string sessionid;
        public string uid;
    };

    public class JiFengLoginParams
    {
        public string token;
        public string uid;
    };
}
