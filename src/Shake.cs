/*
 * Jitters the object's local position along a looping random spline, scaled per axis by
 * shakeAmount. Start builds the spline and records the rest position, and each Update advances a
 * timer that wraps every shakeTime seconds and samples the spline at the elapsed fraction.
 */
using UnityEngine;

public class Shake : MonoBehaviour {
  
  public float shakeTime = 1.0f;
  CatmullRomSplines shakeSpline;
  Vector3 originalPosition;
  public Vector3 shakeAmount;

  float elapsedShakeTime = 0.0f;
  public iTween.LoopType shakeLoopType;
  public Space shakeSpace;


  Vector3 shakeVec;

  void createShakeSpline()
  {
    shakeSpline = new CatmullRomSplines();
    Vector3 offsetSum = Vector3.zero;
    for (int i = 0; i < 20; ++i)
    {
      float rndX = Random.Range(-1.0f, 1.0f);
      float rndY = Random.Range(-1.0f, 1.0f);
      float rndZ = Random.Range(-1.0f, 1.0f);
      Vector3 v = new Vector3(rndX, rndY, rndZ);
      offsetSum += v;
      shakeSpline.AddPoint(v);
    }
	// The last point is the negated sum of the twenty random points, so all twenty-one points sum
	// to zero.
	shakeSpline.AddPoint(-offsetSum);
  }
	
	// Use this for initialization
	void Start () 
  {
    createShakeSpline();
    originalPosition = transform.localPosition;
	}

	// Update is called once per frame
	void Update () 
  {
    shakeTime = Mathf.Max(shakeTime, 0.1f);
    elapsedShakeTime += Time.deltaTime;
    if (elapsedShakeTime > shakeTime)
    {
      elapsedShakeTime = 0.0f;
    }

    float perc = elapsedShakeTime / shakeTime;
    shakeSpline.GetInterpolatedPoint(perc, out shakeVec);
    shakeVec.x = shakeVec.x * shakeAmount.x; 
    shakeVec.y = shakeVec.y * shakeAmount.y;
    shakeVec.z = shakeVec.z * shakeAmount.z;

    transform.localPosition = originalPosition + shakeVec;
	}
}
