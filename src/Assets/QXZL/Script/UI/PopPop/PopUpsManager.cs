/*
 * Loads the UI/PopUps prefab from Resources and parents it under this object at scale one and z
 * -50. It keeps only the latest instance, which DeletePop destroys. A missing prefab logs an error
 * and returns null.
 */
using UnityEngine;

public class PopUpsManager : MonoBehaviour {

	GameObject pop;

	public Transform InstancePopUps ()
	{
		GameObject refOb = Resources.Load ("UI/PopUps") as GameObject;
		if(refOb == null)
		{
			Debug.LogError("load InstancePopUps UI is null");
			return null;
		}
		pop = Instantiate (refOb) as GameObject;
		pop.transform.parent = transform;
		pop.transform.localScale = Vector3.one;
		pop.transform.localPosition = new Vector3 (0f,0f,-50f);
		refOb = null;
		return pop.transform;
	}

	public void DeletePop ()
	{
		if(pop == null)
		{
			return;
		}
		Destroy (pop);
	}
}
