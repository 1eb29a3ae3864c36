/*
 * Maps a beam kind number to its icon sprite, which is loaded from Resources under UI/BeamIcons on
 * every call. Kinds 1 to 12 each have their own icon.
 */
using UnityEngine;


public class ImagesCommon : MonoBehaviour
{
    public static Sprite BeamIconImage(int kind)
    {
        Sprite image;
        switch (kind) {
        // Any other kind, including 0, negative numbers and values above 12, gets the
        // beamico_syoki icon; Resources.Load returns null if the path has no matching sprite.
        default:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_syoki");
            break;
        case 1:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_star");
            break;
        case 2:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_hart");
            break;
        case 3:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_piyo");
            break;
        case 4:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_sonic");
            break;
        case 5:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_beam");
            break;
        case 6:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_wa");
            break;
        case 7:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_face");
            break;
        case 8:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_mekara");
            break;
        case 9:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_crystal");
            break;
        case 10:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_tama");
            break;
        case 11:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_fantasy");
            break;
        case 12:
            image = Resources.Load<Sprite> ("UI/BeamIcons/beamico_burst");
            break;
        }

        return image;
    }
}
