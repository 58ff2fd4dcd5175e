/*
 * Makes the pets' views: the model of a pet for the screens, the pet that follows the player in
 * a run, and the effects that a pet plays when it appears and goes.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetViewFactory : MonoBehaviour
{
    /// <summary>
    /// Pet prefabs, each named after the AvatarName of its pet. The model is the child named "Mod".
    /// </summary>
    public List<GameObject> PetPrefs;

    public GameObject ShowEffectPref;
    public GameObject HideEffectPref;

    private static PetViewFactory m_instance;

    private void Awake()
    {
        m_instance = this;
    }

    public static PetViewFactory Instance
    {
        get
        {
            return m_instance;
        }
    }

    /// <summary>
    /// Returns a new copy of the prefab named after the render's AvatarName.
    /// </summary>
    public GameObject CreatPet(IMyRender render)
    {
        GameObject prefab = PetPrefs.Find(item => item.name == render.AvatarName);
        return (GameObject)Instantiate(prefab);
    }

    /// <summary>
    /// Makes the pet that follows the target through a run.
    /// </summary>
    public GameObject CreatPet(PetModel petModel, Transform target)
    {
        GameObject pet = CreatPet(petModel);
        PetView petView = pet.AddComponent<PetView>();
        petView.Mod = pet.transform.FindChild("Mod").gameObject;
        petView.Init(petModel, target);
        return pet;
    }

    /// <summary>
    /// The pet's scale for its quality: each star above the first shows it 10% larger, so quality 3
    /// gives 1.2.
    /// </summary>
    public Vector3 ScalePetByQuality(PetData petData)
    {
        float scale = 1f + (petData.Quality - 1) * 0.1f;
        return new Vector3(scale, scale, 1f);
    }

    /// <summary>
    /// Gives the pet its appear and go effects, once, and hides its model until the effect's Show or
    /// ShowSelf reveals it.
    /// </summary>
    public PetViewEffect AddEffect(GameObject pet)
    {
        PetViewEffect effect = pet.GetComponent<PetViewEffect>();
        if (effect == null)
        {
            effect = pet.AddComponent<PetViewEffect>();
            effect.Mod = pet.transform.FindChild("Mod").gameObject;
            effect.EffectShow = AddChild(pet, ShowEffectPref);
            effect.EffectHide = AddChild(pet, HideEffectPref);
        }
        effect.Mod.SetActive(false);
        return effect;
    }

    /// <summary>
    /// An inactive copy of the prefab at the parent's origin.
    /// </summary>
    private GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject child = (GameObject)Instantiate(prefab);
        child.transform.parent = parent.transform;
        child.transform.localPosition = Vector3.zero;
        child.SetActive(false);
        return child;
    }
}
