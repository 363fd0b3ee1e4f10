//提示框确定按钮的动作（ClickTip.tipType）
public enum TipType
{
    none,
    exit,       //退出游戏
    message,    //重发 ClickTip.message
    tip,        //只是提示
    Login,
    update,     //去更新
}

//ShowTip.InitTip 的样式：UI/TipOne 一个按钮，UI/TipTwo 两个按钮
public enum eShowTipType
{
    one,
    Two,
    one_des,    //一个按钮，按钮文字自定
}

//Unity 层（UI 在 8 层）
public enum GameLayer
{
    UI = 8,
    Tip = 11,   //提示层，和引导（StrongGuide、GuideDES）放在同一层，盖在界面上面
}
