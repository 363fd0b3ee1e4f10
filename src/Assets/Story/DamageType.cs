//加血还是减血
public enum DamageType
{
	plus,
	minus,
}
