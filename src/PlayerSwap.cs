/*
 * Turns left-button mouse drags into swipe directions and prints them. A press stores the start
 * point; while the button is held, each frame compares it with the cursor and, once the drag is
 * longer than SwapDistence, tests right, left, jump and slide in that order. A recognised swipe
 * sets previousMouse to zero, which stops further checks until the next press.
 */
using UnityEngine;

public class PlayerSwap : MonoBehaviour
{
    private Vector3 previousMouse;

    public float SwapAngle;
    public float SwapDistence;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            previousMouse = Input.mousePosition;
        }

        if (Input.GetMouseButton(0))
        {
            if ((previousMouse - Input.mousePosition).magnitude > SwapDistence)
            {
                //RightSwipe
                if (previousMouse != Vector3.zero)
                {
                    if (previousMouse.x < Input.mousePosition.x)
                    {
                        // With SwapAngle 30, a drag from (100,100) to (200,120) is about 102 long
                        // and about 11 degrees off the right axis, so it prints right and returns.
                        if (Vector2.Angle(Vector2.right, new Vector2(Input.mousePosition.x, Input.mousePosition.y) - new Vector2(previousMouse.x, previousMouse.y)) <= SwapAngle)
                        {
                            print("right ");
                            previousMouse = Vector3.zero;
                            return;
                        }
                    }
                    if (previousMouse.x > Input.mousePosition.x)
                    {
                        if (Vector2.Angle(-Vector2.right, new Vector2(Input.mousePosition.x, Input.mousePosition.y) - new Vector2(previousMouse.x, previousMouse.y)) <= SwapAngle)
                        {
                            print("Left ");
                            previousMouse = Vector3.zero;
                            return;
                        }
                    }
                    if (previousMouse.y < Input.mousePosition.y)
                    {
                        // Jump fires when the drag is more than SwapAngle away from pointing
                        // straight down, so with SwapAngle below 90 any upward drag not already
                        // taken as left or right passes.
                        if (Vector2.Angle(-Vector2.up, new Vector2(Input.mousePosition.x, Input.mousePosition.y) - new Vector2(previousMouse.x, previousMouse.y)) > SwapAngle)
                        {
                            print("  Jump ");
                            previousMouse = Vector3.zero;
                            return;
                        }
                    }

                    // Down Swipe
                    if (previousMouse.y > Input.mousePosition.y)
                    {
                        if (Vector2.Angle(Vector2.up, new Vector2(Input.mousePosition.x, Input.mousePosition.y) - new Vector2(previousMouse.x, previousMouse.y)) > SwapAngle)
                        {
                            print("Slide");
                            previousMouse = Vector3.zero;
                        }
                    }
                }
            }
        }
    }
}
