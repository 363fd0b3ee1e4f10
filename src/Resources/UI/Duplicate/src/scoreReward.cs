/// <summary>
/// Reward values filled by Duplicate.SetDuplicateChengInfo; status stays -1 until set.
/// </summary>
public class scoreReward
{
   public long status = -1;
   public long asset = 0;
   public int jianghun = 0;
   public long gold = 0;
   public int reputation = 0;
}
