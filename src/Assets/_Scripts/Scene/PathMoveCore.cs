/*
 * Moves a marker along each configured loop of waypoints: whenever a role comes within 0.5 units
 * of its marker, the marker jumps to the next saved point and the role turns to face it. A
 * coroutine re-checks every 0.1 seconds by restarting itself, and clearing isRoleMove ends the
 * chain on its next pass.
 */
using System.Collections;
using UnityEngine;

public class Path : MonoBehaviour {
    [SerializeField]
    private rolePath[] _rolepath;


    [System.Serializable]
	public class rolePath
	{
		public Transform _path;
		public Transform role;
		public Vector3[] curpos;
		public int curCount;
	}
	public bool isRoleMove;

    void Start () {
        SetScenceRoleMove(true);
    }


    public void SetScenceRoleMove(bool isMove)
    {
        isRoleMove = isMove;
        // Each call with true starts a separate chain of the coroutine.
        if (isMove)
        {
            StartCoroutine(Move1Update());
        }
    }

    //路线两头有移动对象, 无方向,只走保存的直线路线
	/// <summary>
    /// 设置单一路线的移动 
    /// </summary>
    /// <returns></returns>
	IEnumerator Move1Update()
	{
        if (!isRoleMove)
            yield break;
		yield return new WaitForSeconds(0.1f);
		for(int i=0; i< _rolepath.Length; i++)
		{
			for(int x=0; x<_rolepath[i].curpos.Length; x++)
			{
				if(Vector3.Distance(_rolepath[i].role.position, _rolepath[i]._path.position) < 0.5f )
				{
					_rolepath[i]._path.position = _rolepath[i].curpos [_rolepath[i].curCount];
					// Wraps to the first point after the last; with three points the index runs 0,
					// 1, 2, 0.
					_rolepath[i].curCount = _rolepath[i].curCount>=_rolepath[i].curpos.Length-1?0:_rolepath[i].curCount+1;
					_rolepath[i].role.LookAt(_rolepath[i]._path);
				}
			}
		}
		StartCoroutine(Move1Update());
	}
}
