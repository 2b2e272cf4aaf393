using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Uniform Catmull-Rom curve through the points in the order they were added. t runs from 0 to 1
/// across the whole list.
/// </summary>
public class CatmullRomSplines {
	
	private List<Vector3> points;
	private float delta_t;
	
	public CatmullRomSplines() 
	{
		points = new List<Vector3>();
	}
	
	public void AddPoint(Vector3 v) 
	{
		points.Add(v);
		// Each point added shortens every segment. With 5 points, delta_t is 0.25.
		delta_t = 1.0f / Mathf.Max(points.Count - 1, 1);
	}
	
	private int bound(int index) 
	{
		if(index < 0)
			return 0;
		else if(index >= points.Count - 1)
			return points.Count - 1;
		return index;
	}
	
	public void GetInterpolatedPoint(float t, out Vector3 v) 
	{
		// With 5 points and t = 0.6, p is 2 and ft is 0.4. Indices are clamped, so the end
		// segments repeat their end points.
		int p = (int)(t / delta_t);
		
		int p0 = p - 1;
		p0 = bound(p0);
		
		int p1 = p;
		p1 = bound(p1);
		
		int p2 = p + 1;
		p2 = bound(p2);
		
		int p3 = p + 2;
		p3 = bound(p3);
		
		float ft = (t - delta_t * p) / delta_t;
		
		evaluateSegment(ft, points[p0], points[p1], points[p2], points[p3], out v);
	}
	
	private int GetNumPoints()
	{
		return points.Count;
	}
	
	private Vector3 GetPoint(int n) 
	{
		return points[n];
	}	
	
	/// <summary>
	/// Gives p2 at t = 0 and p3 at t = 1, so the curve passes through the inner two points.
	/// </summary>
	private void evaluateSegment(float t, Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4, out Vector3 v)
	{
		float t2 = t * t;
		float t3 = t2 * t;
		
		float b1 = 0.5f * (-t3 + 2.0f * t2 - t);
		float b2 = 0.5f * ( 3.0f * t3 - 5.0f * t2 + 2.0f);
		float b3 = 0.5f * (-3.0f * t3 + 4.0f * t2 + t);
		float b4 = 0.5f * ( t3 - t2 );
		
		v = p1 * b1 + p2 * b2 + p3 * b3 + p4 * b4;
	}
}
