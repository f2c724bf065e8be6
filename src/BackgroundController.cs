using UnityEngine;

    /// <summary>
    /// Has no behaviour; both hooks are empty.
    /// </summary>
    public class BackgroundController : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

    }
