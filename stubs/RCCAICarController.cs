// Stand-in for the vehicle AI controller, written from this project's calls: the vehicle drives
// forward along its transform while isStop is false.
using UnityEngine;

public class RCCAICarController : MonoBehaviour
{
    public static bool isStop;
    public float speed = 1f;

    void Update()
    {
        if (!isStop)
            transform.position += transform.forward * speed * Time.deltaTime;
    }
}
