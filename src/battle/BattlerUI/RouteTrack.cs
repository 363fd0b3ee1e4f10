/*
 * Moves a child sprite along a parabola of the form y² = 2p·x + n toward a target. The curve goes
 * through the child's current position and the target. FlightCoefficient fits the curve and starts
 * the ShowFlight coroutine, which moves the sprite one step and then restarts itself.
 */
using System;
using UnityEngine;
using System.Collections;
public class RouteTrack : MonoBehaviour
{
    [SerializeField]
    private string sFlightObj;
    private Transform childObj;
    [SerializeField]
    private Vector3 pos;
    [SerializeField]
    private Transform tran;
    private float p;
    private float n;
    // Use this for initialization
    void Start()
    {
        childObj = transform.Find(sFlightObj);
    }
    public void FlightCoefficient(Vector3 _pos)
    {
        if (childObj != null)
        {
            childObj.GetComponent<EasyMotion2D.SpriteRenderer>().enabled = true;
            if (childObj.localPosition.x != _pos.x)
            {
                // p comes from subtracting the two curve equations, y1² − y2² = 2p(x1 − x2), using
                // the child's world position and the target.
                p = (childObj.position.y * childObj.position.y - _pos.y * _pos.y) / (-2 * _pos.x + 2 * childObj.position.x);
                // n is then solved from the child's own point: n = y1² − 2p·x1.
                n = childObj.position.y * childObj.position.y - 2 * p * childObj.position.x;
                pos = childObj.localPosition; 
            }
        }
        StartCoroutine(ShowFlight(_pos));
    }
    IEnumerator ShowFlight(Vector3 _pos)
    {
        yield return new WaitForSeconds(0.01f);
        if (childObj != null)
        {
            if (childObj.position.x != _pos.x)
            {
                // Each tick moves x 2 units toward the target. The sign of y is kept from the
                // current side of the axis.
                if (_pos.x > pos.x)
                {
                    pos.x += 2;
                }
                else
                {
                    pos.x -= 2;
                }
                if (pos.y > 0)
                {
                    pos.y = Convert.ToSingle(Math.Sqrt((2 * p * pos.x + n)));
                }else{
                    pos.y = -Convert.ToSingle(Math.Sqrt((2 * p * pos.x + n)));
                }
                childObj.position = pos;
                // The coroutine restarts itself every 0.01 seconds until the child's x equals the
                // target's x.
                StartCoroutine(ShowFlight(_pos));
            }
        }
    }
    void Update()
    {
    }
}
