//炼魂/传承的支付方式，按数值发给服务器（hero.lianHun、hero.heritage 的 type）：0 将魂 1 银两 2 元宝
public enum TypeYuanWu
{
    WuHun = 0,
    Monery = 1,
    YuanBao = 2,
}
