//战斗中可点击物体的类型
public enum CollisionType
{
	Effect,
}
