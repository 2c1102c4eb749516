/*
 * Gives the body the horizontal launch speed that carries it a set range before it falls from its
 * current height, and applies it on right-click.
 */
using UnityEngine;

public class Projec : MonoBehaviour
{
    public float velval;
    public GameObject target;
    public float range;
    public float Initialvelocity;
    public float height;
    // Start is called before the first frame update
    void Start()
    {
        height = transform.position.y;
        initialvelocityfun();
    }

    // Update is called once per frame
    void Update()
    {
        initialvelocityfun();
        if (Input.GetMouseButtonDown(1))
        {
            GetComponent<Rigidbody>().velocity = Vector3.right * Initialvelocity;
            print("hello");
        }
    }

    void initialvelocityfun()
    {
        
        // Fall time is sqrt(2y/9.8), so speed is range over it; for y 4.9 and range 10 this gives
        // 10.
        Initialvelocity = Mathf.Sqrt(9.8f/(2*transform.position.y)) * range;
        print(Initialvelocity);
    }
}
