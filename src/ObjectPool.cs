/*
 * Builds a fixed set of inactive prefab copies at start and hands them out by activating them.
 * GetPoolObj takes the first free copy and DeActive returns the first active one. Both loop up to
 * amountObj, which must still equal the number of copies made.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour 
{
    
	List<GameObject> obj;
	public GameObject prefabObj;
    public int amountObj;
    public static ObjectPool instance;
    public float posX;
    public float posX1;

	void Start () 
	{
		obj = new List<GameObject>();
		InitPool();
        instance = this;
	}


	void Update () 
	{

    }

	public void InitPool()
	{
		for (int i = 0; i < amountObj; i++)
		{
			GameObject temp = Instantiate(prefabObj) as GameObject;
			temp.SetActive(false);
			obj.Add(temp);
		}
	}

	public void GetPoolObj()
	{
		for (int i = 0; i < amountObj; i++)
		{
			// Activates the first free object at the pool's own position and rotation. If all are
			// in use, nothing happens.
			if (!obj[i].activeSelf)
			{
                obj[i].SetActive(true);
                obj[i].transform.position = transform.position;
                obj[i].transform.rotation = transform.rotation;
				break;
			}
		}
	}

	public void DeActive()
	{
		// Deactivates the first active copy in list order, which need not be the one taken most
		// recently.
		for (int i = 0; i < amountObj; i++)
		{
			if (obj[i].activeSelf)
			{
				obj[i].SetActive(false);
				break;
			}
		}
	}
}
