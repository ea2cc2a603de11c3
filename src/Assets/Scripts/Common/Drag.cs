/*
 * Makes an object with a collider draggable by mouse and runs a cleaning mini-game from its
 * position, choosing behaviour by the object's name. OnMouseDown stores the grab offset and starts
 * effects. While the object sits inside a fixed world-space rectangle, OnMouseDrag moves it and
 * changes sprite alphas by a step per call until a threshold completes the task. OnMouseUp stops
 * effects and sounds. Completion sets a flag on the shared GameManager instance, which blocks
 * further fading, and most branches then remove this component. Tasks chain: soap raises a mask,
 * the shower fades it and raises water spots, and the cloth fades the spots.
 */
using UnityEngine;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so this
/// attribute makes sure one is present.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    private Vector3 screenPoint;
    /// <summary>
    /// World-space distance from the cursor point to the object's position at press time, added
    /// back while dragging so the object keeps its grab point instead of snapping its centre to the
    /// cursor.
    /// </summary>
    private Vector3 offset;

    /// <summary>
    /// Each event is raised at the start of its handler, before any name-specific work, so
    /// subscribers run before this call's fading or sound changes.
    /// </summary>
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    void OnMouseDown()
    {
        Vector3 mouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(mouse);
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        string objName = gameObject.transform.name;
        if (objName == "Cleaner" || objName == "OilBottle" || objName == "Nozel")
        {
            // Halts any running ScaleTo tween on this object, such as a looping pulse, as soon as
            // the player grabs it.
            iTween.Stop(gameObject, "ScaleTo");
        }
        else if (objName == "Soap")
        {
            Particle("SoapParticle").Play();
        }
        else if (objName == "Shawer")
        {
            Particle("WaterParticle").Play();
        }
        else if (objName == "Cloth")
        {
            Particle("StarParticle").Play();
        }
    }

    void OnMouseDrag()
    {
        Vector3 mouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        transform.position = Camera.main.ScreenToWorldPoint(mouse) + offset;
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

        string objName = gameObject.transform.name;
        Vector3 pos = gameObject.transform.position;

        if (objName == "Cleaner")
        {
            // Each drag call inside the rectangle lowers the floor sprite's alpha by 0.01, so from
            // 1 it reaches 0 after about 100 calls; once CleanClean is set, further drags here do
            // nothing.
            if (InArea(pos, -0.18f, 2f, -2.8f, -1.6f) && !GameManager.Instance.CleanClean)
            {
                tk2dSprite floorOil = Sprite("FlorOil");
                ChangeAlpha(floorOil, -0.01f);
                PlayIfIdle(Sound("SoapSound"));
                if (floorOil.color.a <= 0f)
                {
                    GameManager.Instance.CleanClean = true;
                    MoveAway("Cleaner");
                    iTween.MoveTo(GameObject.Find("Push"), iTween.Hash("x", 4f, "easetype", iTween.EaseType.linear, "time", 1f));
                }
            }
        }
        else if (objName == "OilBottle")
        {
            if (InArea(pos, -3.23f, -1.02f, -0.29f, 1.22f))
            {
                GameObject.Find("Scene3").GetComponent<Scene3>().OilAnimationPlay();
                // Removing this component ends mouse handling for the bottle, so the oil animation
                // is not triggered again by later drags.
                Destroy(gameObject.GetComponent<Drag>());
            }
        }
        else if (objName == "Nozel")
        {
            if (InArea(pos, 2.28f, 4.44f, -2.1f, -0.91f))
            {
                GameObject.Find("Scene3").GetComponent<Scene3>().PetrolNozel();
                Destroy(gameObject.GetComponent<Drag>());
            }
        }
        else if (objName == "SandSheet")
        {
            if (InArea(pos, -2.54f, 3.764f, -2.66f, 1.51f) && !GameManager.Instance.JeepChange)
            {
                tk2dSprite jeep = Sprite("Jeep");
                // Jeep and Glass fade together at 0.003 per call, so from alpha 1 the jeep needs
                // about 334 calls; only the jeep's alpha decides completion.
                ChangeAlpha(jeep, -0.003f);
                ChangeAlpha(Sprite("Glass"), -0.003f);
                PlayIfIdle(Sound("CleanSound"));
                if (jeep.color.a <= 0f)
                {
                    GameManager.Instance.JeepChange = true;
                    MoveAway("SandSheet");
                    Destroy(gameObject.GetComponent<Drag>());
                }
            }
        }
        else if (objName == "Soap")
        {
            if (InArea(pos, -3.13f, 4.86f, -3.24f, -0.78f) && !GameManager.Instance.Soapcleanup)
            {
                tk2dSprite soapMask = Sprite("SoapMask");
                // The mask is raised rather than faded: at 0.005 per call it takes 200 calls to go
                // from 0 to 1, and because alpha is not clamped the check uses >= to catch
                // overshoot.
                ChangeAlpha(soapMask, 0.005f);
                PlayIfIdle(Sound("WashSound"));
                if (soapMask.color.a >= 1f)
                {
                    GameManager.Instance.Soapcleanup = true;
                    MoveAway("Soap");
                    Pulse("Shawer1");
                    Sound("WashSound").Stop();
                    Destroy(gameObject.GetComponent<Drag>());
                }
            }
        }
        else if (objName == "Shawer")
        {
            if (InArea(pos, -4.77f, 4.86f, -3.24f, 1f) && !GameManager.Instance.shawerclean)
            {
                tk2dSprite soapMask = Sprite("SoapMask");
                ChangeAlpha(soapMask, -0.003f);
                // While the soap mask fades, every WaterSpot child gains alpha, which gives the
                // cloth step spots to remove.
                ChangeSpotsAlpha(0.005f);
                if (soapMask.color.a <= 0f)
                {
                    GameManager.Instance.shawerclean = true;
                    MoveAway("Shawer");
                    Pulse("Cloth1");
                    Sound("ShawerSound").Stop();
                    Destroy(gameObject.GetComponent<Drag>());
                }
                // Checked after the completion block so a sound stopped there is not restarted in
                // the same call.
                if (!GameManager.Instance.shawerclean)
                {
                    PlayIfIdle(Sound("ShawerSound"));
                }
            }
        }
        else if (objName == "Cloth")
        {
            if (InArea(pos, -3.13f, 4.86f, -3.24f, 0f) && !GameManager.Instance.clothclean)
            {
                ChangeSpotsAlpha(-0.005f);
                Transform spots = GameObject.Find("WaterSpot").transform;
                // Only the second child's alpha decides completion, while every child changes by
                // the same step, so WaterSpot needs at least two children.
                if (spots.GetChild(1).GetComponent<tk2dSprite>().color.a <= 0f)
                {
                    GameManager.Instance.clothclean = true;
                    MoveAway("Cloth");
                    Sound("ClothSound").Stop();
                    Destroy(gameObject.GetComponent<Drag>());
                }
                if (!GameManager.Instance.clothclean)
                {
                    PlayIfIdle(Sound("ClothSound"));
                }
            }
        }
    }

    void OnMouseUp()
    {
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

        string objName = gameObject.transform.name;
        if (objName == "Soap")
        {
            Particle("SoapParticle").Stop();
        }
        else if (objName == "Shawer")
        {
            Particle("WaterParticle").Stop();
        }
        else if (objName == "Cloth")
        {
            Particle("StarParticle").Stop();
        }
        else if (objName == "Cleaner")
        {
            Sound("SoapSound").Stop();
        }
        else if (objName == "SandSheet")
        {
            Sound("CleanSound").Stop();
        }
    }

    private static bool InArea(Vector3 pos, float minX, float maxX, float minY, float maxY)
    {
        // Bounds are strict, so a position exactly on an edge counts as outside.
        return pos.x > minX && pos.x < maxX && pos.y > minY && pos.y < maxY;
    }

    private static tk2dSprite Sprite(string objName)
    {
        // Looks the object up by name on every call; GameObject.Find sees only active objects and
        // returns null otherwise, which makes GetComponent throw.
        return GameObject.Find(objName).GetComponent<tk2dSprite>();
    }

    private static AudioSource Sound(string objName)
    {
        return GameObject.Find(objName).GetComponent<AudioSource>();
    }

    private static ParticleSystem Particle(string objName)
    {
        return GameObject.Find(objName).GetComponent<ParticleSystem>();
    }

    private static void ChangeAlpha(tk2dSprite sprite, float delta)
    {
        // Red, green and blue are reset to white, overriding any tint; alpha is not clamped and
        // can leave the 0 to 1 range.
        sprite.color = new Color(1f, 1f, 1f, sprite.color.a + delta);
    }

    private static void ChangeSpotsAlpha(float delta)
    {
        Transform spots = GameObject.Find("WaterSpot").transform;
        for (int i = 0; i < spots.childCount; i++)
        {
            ChangeAlpha(spots.GetChild(i).GetComponent<tk2dSprite>(), delta);
        }
    }

    private static void PlayIfIdle(AudioSource source)
    {
        // Drag handlers run every frame, so restarting a clip that is already playing would cut it
        // off over and over.
        if (!source.isPlaying)
        {
            source.Play();
        }
    }

    private static void MoveAway(string objName)
    {
        // Slides the named object to x 12 on a fixed y over one second with linear easing.
        iTween.MoveTo(GameObject.Find(objName), iTween.Hash("x", 12f, "y", -0.8222936f, "easetype", iTween.EaseType.linear, "time", 1f));
    }

    private static void Pulse(string objName)
    {
        // Scales up to 1.1 and back in an endless ping-pong loop that keeps going until it is
        // stopped.
        iTween.ScaleTo(GameObject.Find(objName), iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1f), "easetype", iTween.EaseType.linear, "looptype", "pingpong", "speed", 2));
    }
}
