/*
 * Holds four target points taken from the local positions of child marker objects at Start, then
 * hides those markers. pointIDTest checks one point by index, and testPoint checks all four and
 * stops at the first hit. Both return true when the given position lies within threshold distance
 * of a point offset by this object's local position.
 */
using UnityEngine;
using System.Collections;

public class collisionArea : MonoBehaviour
{
	public GameObject point1;
	public GameObject point2;
	public GameObject point3;
	public GameObject point4;
	public float threshold = 0.2F;
	
	private ArrayList points;
	
	private Vector3 parentPos;
	
	// Use this for initialization
	void Start ()
	{
		this.points = new ArrayList();
		this.points.Add(new Vector2(point1.transform.localPosition.x, point1.transform.localPosition.y));
		this.points.Add(new Vector2(point2.transform.localPosition.x, point2.transform.localPosition.y));
		this.points.Add(new Vector2(point3.transform.localPosition.x, point3.transform.localPosition.y));
		this.points.Add(new Vector2(point4.transform.localPosition.x, point4.transform.localPosition.y));
		
		point1.SetActive(false);
		point2.SetActive(false);
		point3.SetActive(false);
		point4.SetActive(false);
	}
	
	public bool pointIDTest(int pointID, Vector3 po)
	{
		// Point offsets are added to this object's local position with no scale or rotation
		// applied.
		parentPos = this.gameObject.transform.localPosition;
		
		// pointID must be 0 to 3; any other index throws from the ArrayList.
		Vector2 pi = (Vector2)this.points[pointID];
		float a = po.x - pi.x - parentPos.x;
		float b = po.y - pi.y - parentPos.y;
		float c = Mathf.Sqrt(a * a + b * b);
		
		// Example: a point at (0.1, 0), the parent at the origin and po at (0.25, 0.1) give a =
		// 0.15, b = 0.1 and c ≈ 0.18, which is within 0.2.
		if (c <= this.threshold)
		{
			return true;
		}
		
		return false;
	}

	public bool testPoint(Vector3 po)
	{
		parentPos = this.gameObject.transform.localPosition;
		
		int i;
		for (i = 0; i < 4; i++)
		{
			Vector2 p = (Vector2)this.points[i];
			float a = po.x - p.x - parentPos.x;
			float b = po.y - p.y - parentPos.y;
			float c = Mathf.Sqrt(a * a + b * b);
			
			if (c <= this.threshold)
			{
				return true;
			}
		}
		
		return false;
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
