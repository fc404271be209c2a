/*
 * Each frame casts a ray straight down from just above the bike and turns the tag of the surface
 * it hits into player_movement's at_grass and at_stones flags, together with dust particle
 * effects. Grass and stones each set their own flag, clear the other one, and show their particles
 * only above speed 5. Road clears both flags and both particle effects. A hit with any other tag,
 * or no hit at all, leaves the flags and particles as they were.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;


public class regular_raycast : MonoBehaviour
{
    private RaycastHit hit;
    private Vector3 pos;
    private player_movement pm;

    public GameObject cam_handler;
    public GameObject grass_particle;
    public GameObject stone_particles;

    // Use this for initialization
    void Start()
    {
        pm = gameObject.GetComponent<player_movement>();
    }

    // Update is called once per frame
    void Update()
    {
        // Raising the origin by 0.1 keeps the ray from starting at or below the ground it should
        // hit.
        pos = new Vector3(transform.position.x, transform.position.y + .1f, transform.position.z);

        if (Physics.Raycast(pos, Vector3.down, out hit))
        {
            if (hit.transform.tag == "grass")
            {
                pm.at_grass = true;
                pm.at_stones = false;

                if (pm.current_speed > 5)
                {
                    grass_particle.SetActive(true);
                }

                else
                {
                    grass_particle.SetActive(false);
                }

                // Only one terrain's particles stay active at a time.
                if (stone_particles.activeInHierarchy)
                    stone_particles.SetActive(false);
            }
            else if (hit.transform.tag == "stones")
            {
                pm.at_stones = true;
                pm.at_grass = false;

                if (pm.current_speed > 5)
                {
                    stone_particles.SetActive(true);
                }
                else
                {
                    stone_particles.SetActive(false);
                }

                if (grass_particle.activeInHierarchy)
                    grass_particle.SetActive(false);
            }
            else if (hit.transform.tag == "road")
            {
                // The flags are only written when one of them is set, and the particles are only
                // switched off when one is active.
                if (pm.at_stones || pm.at_grass)
                {
                    pm.at_grass = false;
                    pm.at_stones = false;
                }

                if (grass_particle.activeInHierarchy || stone_particles.activeInHierarchy)
                {
                    grass_particle.SetActive(false);
                    stone_particles.SetActive(false);
                }
            }
        }
    }
}
