/*
 * Effect object that destroys its own game object when Over is called.
 */
using UnityEngine;

public class PeiYang_effect : MonoBehaviour
{
	public PeiYang_effect()
	{
		
	}
	
	
	/// <summary>
	/// 动画播放完成后
	/// </summary>
	void Over()
	{
		Destroy(this.transform.gameObject);
	}
}
