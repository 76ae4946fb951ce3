/*
 * Moves a passive sphere from its stored velocity currentV, slows it by friction, and bounces it
 * off four walls. It has no input of its own, so currentV changes only through friction, wall
 * bounces, or the collision response that CollosionTest writes into it.
 */
using UnityEngine;
public class OtherSphere : MonoBehaviour
{
    public float friction;
    public float mass;
    public float radius;
    public GameObject WallLeft, WallRight, WallTop, WallBottom;
    /// <summary>
    /// Unity does not serialize this field or show it in the Inspector, so it starts at zero on
    /// every run.
    /// </summary>
    [System.NonSerialized]
    public Vector3 currentV;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 deltaV = -Time.deltaTime * friction * currentV.normalized;
        Vector3 tempv = currentV + deltaV;
        // Friction can stop a component but never reverse it.
        if (tempv.x * currentV.x <= 0)
        {
            deltaV.x = -currentV.x;
        }
        if (tempv.y * currentV.y <= 0)
        {
            deltaV.y = -currentV.y;
        }
        if (tempv.z * currentV.z <= 0)
        {
            deltaV.z = -currentV.z;
        }
        Vector3 pre = transform.position;
        Vector3 newV = (currentV + deltaV);
        // Averages the old and new velocity over the frame for the position step.
        transform.Translate((newV + currentV) * Time.deltaTime / 2);
        currentV = newV;
        Vector3 cur = transform.position;
        // 墙壁碰撞代码
        if (WallLeft != null && WallRight != null && WallBottom != null && WallTop != null)
        {
            float WallLeftx = WallLeft.transform.position.x + 0.5f;
            float WallRightx = WallRight.transform.position.x - 0.5f;
            float WallTopz = WallTop.transform.position.z - 0.5f;
            float WallBottomz = WallBottom.transform.position.z + 0.5f;
            // For example, with the left wall at x = -5 and radius 0.5, WallLeftx is -4.5 and the
            // bounce triggers at x <= -4.
            if (cur.x <= WallLeftx + radius || cur.x >= WallRightx - radius)
            {
                Debug.Log("碰撞发生!");
                newV.x *= -1;
                currentV.x *= -1;
                transform.position = pre;
            }
            if (cur.z <= WallBottomz + radius || cur.z >= WallTopz - radius)
            {
                Debug.Log("碰撞发生!");
                newV.z *= -1;
                currentV.z *= -1;
                transform.position = pre;
            }
        }
        else { Debug.Log("墙壁没有设置好"); }
    }
}
