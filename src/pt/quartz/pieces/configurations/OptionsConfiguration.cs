using UnityEngine;

namespace pt.quartz.pieces.configurations
{
    /// <summary>
    /// Has no behaviour yet.
    /// </summary>
    public class OptionsConfiguration : MonoBehaviour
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
}
