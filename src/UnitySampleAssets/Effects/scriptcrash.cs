/*
 * Breaks an object apart when the Player hits it. The listed child parts are detached and given
 * physics, particle effects start, the view switches cameras and time slows briefly. Update sets
 * the time scale on every frame unless the pause flag is set.
 */
using UnityEngine;



namespace UnitySampleAssets.Effects
{
    public class scriptcrash : MonoBehaviour
    {
        public Transform[] childs;
        public GameObject particles, particles1, PCamera, MCamera;
        /// <summary>
        /// Static, so every instance shares it; each Update sets timeScale from it unless the game is
        /// paused.
        /// </summary>
        public static bool slowTimeMode = false;
        public float slowTime = 0.3f;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Skipping while paused keeps the pause menu's time scale of 0 from being overwritten.
            if (PauseMenuScript.isGamePaused)
            {
                return;
            }
            if (slowTimeMode == true)
            {
                Time.timeScale = slowTime;
            }
            else
            {
                Time.timeScale = 1f;
            }
        }

        void OnCollisionEnter(Collision other)
        {
            if (other.gameObject.tag == "Player")
            {
                foreach (Transform t in childs)
                {
                    // Unparenting each part and adding a Rigidbody where one is missing lets it
                    // fall and tumble on its own.
                    t.transform.parent = null;
                    if (t.GetComponent<Rigidbody>() == null)
                        t.gameObject.AddComponent<Rigidbody>();
                }
                particles.SetActive(true);
                particles1.SetActive(true);
                MCamera.SetActive(false);
                PCamera.SetActive(true);
                slowTimeMode = true;
                // Invoke counts scaled time, so at slowTime 0.3 this 0.5 s delay lasts about 1.7
                // real seconds.
                Invoke("time", 0.5f);
            }
        }


        public void time()
        {
            slowTimeMode = false;
        }

    }
}
