/*
 * Keeps a reusable set of copies of one prefab: Start creates pooledAmount inactive children, and
 * GetPooledObject hands out the first inactive one, adding a new copy when all are active and
 * willGrow is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPoolerScript : MonoBehaviour {
	
	
	public ObjectPoolerScript current;
	public GameObject pooledObject;
	public List<GameObject> pooledObjects;
	public int pooledAmount = 20;
	public bool willGrow = true;
	
	void Awake ()
	{
		current = this;
	}
	
	void Start () {
		pooledObjects = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++) {
			GameObject obj = Instantiate(pooledObject);
			obj.SetActive(false);
			pooledObjects.Add(obj);
			obj.transform.parent = transform;
		}
	}
	
	public GameObject GetPooledObject()
	{
		for(int i = 0; i < pooledObjects.Count; i++) 
		{
			if(!pooledObjects[i].activeInHierarchy) 
			{
				return pooledObjects[i];
			}
		}
		
		if (willGrow) 
		{
			GameObject obj = Instantiate(pooledObject);
			obj.transform.parent = transform;
			pooledObjects.Add(obj);
			return obj;
		} 
		
		// Reached only when every copy is active and growth is off.
		return null;
	}
}
