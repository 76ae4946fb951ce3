/*
 * Moves a player-steered sphere on the XZ plane from the Horizontal and Vertical input axes, slows
 * it by friction, and bounces it elastically off an OtherSphere and four walls. Each frame it
 * integrates velocity, then resolves the sphere collision, then the wall collisions. It shares
 * state with OtherSphere by reading and writing that component's currentV, which moves the other
 * sphere on its next update.
 */
using UnityEngine;
public class CollosionTest: MonoBehaviour
{
    public float force;
    public float friction;
    public GameObject other;
    public GameObject WallLeft,WallRight,WallTop,WallBottom;
    private Vector3 preV;
    void Start()
    {
        preV = Vector3.zero;
    }

    void Update()
    {
        // Friction always points against the current velocity, with magnitude friction per second.
        Vector3 deltaPreV = -Time.deltaTime * friction * preV.normalized;
        Vector3 tempv = preV + deltaPreV;
        // If friction would flip a component's sign, that component is set to stop at zero instead
        // of reversing.
        if (tempv.x * preV.x <= 0) { deltaPreV.x = -preV.x; }
        if (tempv.y * preV.y <= 0) { deltaPreV.y = -preV.y; }
        if (tempv.z * preV.z <= 0) { deltaPreV.z = -preV.z; }
        float horizontalValue = Input.GetAxis("Horizontal");
        float verticalValue = Input.GetAxis("Vertical");
        Vector3 direction = new Vector3(horizontalValue, 0, verticalValue);
        direction.Normalize();
        Vector3 F = force * direction;
        Vector3 pre = transform.position;
        Vector3 newV = (preV + Time.deltaTime * F + deltaPreV);
        // Moves by the average of the old and new velocity times the frame time.
        transform.Translate((newV + preV) * Time.deltaTime / 2);
        preV = newV;
        Vector3 cur = transform.position;
        if (other != null)
        {            // 另一个小球的速度更新，碰撞代码
            OtherSphere other_sphere = other.GetComponent<OtherSphere>();
            Vector3 otherpos = other.transform.position;

            // The contact distance treats this sphere's radius as 0.5. The dot-product test only
            // fires while the spheres approach each other, so a pair that is already separating is
            // not hit again.
            if (Vector3.Distance(cur, otherpos) < 0.5 + other_sphere.radius && Vector3.Dot(preV - other_sphere.currentV, otherpos - cur) > 0)
            {
                Debug.Log("碰撞发生!");

                Vector3 V = preV, V_1 = other_sphere.currentV;
                float m = 1, m_1 = other_sphere.mass;

                // This is the one-dimensional elastic formula applied to whole vectors, with this
                // sphere's mass fixed at 1. For example, with m_1 = 1 the two velocities simply
                // swap.
                preV = ((m - m_1) * V + 2.0f * m_1 * V_1) / (m + m_1);
                other_sphere.currentV = ((m_1 - m) * V_1 + 2.0f * m * V) / (m + m_1);
                transform.position = pre;
            }
        }
        else { Debug.Log("碰撞球没有设置好"); }
        // 墙壁碰撞代码
        if (WallLeft != null && WallRight != null && WallBottom != null && WallTop != null)
        {
            // Each wall's coordinate is moved 0.5 inward here and 0.5 more in the tests below, so
            // contact is 1 unit from the wall's centre.
            float WallLeftx = WallLeft.transform.position.x + 0.5f;
            float WallRightx = WallRight.transform.position.x - 0.5f;
            float WallTopz = WallTop.transform.position.z - 0.5f;
            float WallBottomz = WallBottom.transform.position.z + 0.5f;
            if (cur.x <= WallLeftx + 0.5 || cur.x >= WallRightx - 0.5)
            {
                Debug.Log("碰撞发生!");
                newV.x *= -1;
                // Reflects the x velocity and undoes this frame's move.
                preV.x *= -1;
                transform.position = pre;
            }
            if (cur.z <= WallBottomz + 0.5 || cur.z >= WallTopz - 0.5)
            {
                Debug.Log("碰撞发生!");
                newV.z *= -1;
                preV.z *= -1;
                transform.position = pre;
            }
        }
        else { Debug.Log("墙壁没有设置好"); }
    }
}
