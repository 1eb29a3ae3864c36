/*
 * Maps numeric ids to asset path strings for item images, materials, upgrade icons, item models
 * and series folders. Every method is static and only builds strings; nothing is loaded here.
 * Unmatched ids return an empty string, or null for ItemModelPath, so callers must check the
 * result before using it.
 */
using UnityEngine;

public class ResourcePath : MonoBehaviour {

    /// <summary>
    /// series is ignored. number is zero-padded to at least two digits, so 5 gives ib1image05 and
    /// 123 gives ib1image123.
    /// </summary>
    public static string ItemImagePath(int series, int number)
    {
        string root = "Images/itemimage1/tex/ib1image";
        return root + number.ToString("D2");
    }

    /// <summary>
    /// Same padding rule as ItemImagePath, under the material folder. For example, 7 gives
    /// mat_ibimage07.
    /// </summary>
    public static string ItemMaterialPath(int series, int number)
    {
        string root = "Images/itemimage1/mat/mat_ibimage";
        return root + number.ToString("D2");
    }

    /// <summary>
    /// Only machine 0 with number 0, 1 or 2 yields a path; for example (0, 1) gives powerupSlow.
    /// Every other pair returns an empty string.
    /// </summary>
    public static string UpgradeIconPath(int machine, int number)
    {
        string root = "Images/upgradeicons/powerup";
        string path = string.Empty;

        // テスト用
        if (machine == 0) {
            switch (number) {
            case 0:
                path = root + "Arm";
                break;
            case 1:
                path = root + "Slow";
                break;
            case 2:
                path = root + "Q";
                break;
            default:
                break;
            }
        } else {
            path = string.Empty;
        }

        return path;
    }

    /// <summary>
    /// series is ignored and number alone picks the prefab. Numbers below 100 each map to their own
    /// zero-padded file, so 7 gives SD_QUERY_07.
    /// </summary>
    public static string ItemModelPath(int series, int number)
    {
        string root = "Prefab/Items/Doll/";
        string path = null;

        if (number < 100) {
            path = root + "0_Query/SD_QUERY_" + number.ToString("D2");
        } else if(number >= 100 && number < 110) {
            path = root + "0_UsaP/SD_USAP_01";
        } else if (number >= 110 && number < 120) {
            path = root + "0_Liz/SD_LIZ_01";
        } else if (number >= 120 && number < 130) {
            path = root + "0_UsaJiro/SD_USAJIRO_01";
        } else {
            // From 130 up, only the listed ids match; any other id, such as 135 or 205, leaves
            // path null. Related prefabs share a folder and take consecutive ids within a ten
            // block, as in 260 to 262.
            switch (number) {
                case 200:
                    path = root + "1_Pronama/TalmeMex00";
                    break;
                case 201:
                    path = root + "1_Pronama/AcrylTalmeMex";
                    break;
                case 210:
                    path = root + "2_HSP/HSP_Tamane00";
                    break;
                case 220:
                    path = root + "3_Sistan/SD_Sistan01";
                    break;
                case 230:
                    path = root + "4_Oniko/SD_Oniko00";
                    break;
                case 240:
                    path = root + "5_Kusuriya/SD_Ryouka00";
                    break;
                case 250:
                    path = root + "6_Hoyako/Hoyako00";
                    break;
                case 260:
                    path = root + "7_Zunko/Zunko00";
                    break;
                case 261:
                    path = root + "7_Zunko/Itako00";
                    break;
                case 262:
                    path = root + "7_Zunko/Kiritan00";
                    break;
                case 270:
                    path = root + "8_Tuina/Tuinachan00";
                    break;
                case 280:
                    path = root + "9_Imizu/Imizuchan";
                    break;
                case 290:
                    path = root + "10_Tsugumi/Tsugumi00";
                    break;
                case 300:
                    path = root + "11_Aichan/Aichan00";
                    break;
                case 310:
                    path = root + "12_AnzuKonoha/Anzu00";
                    break;
                case 311:
                    path = root + "12_AnzuKonoha/Konoha00";
                    break;
                case 320:
                    path = root + "13_Sunokotan/Sunokotan00";
                    break;
                case 321:
                    path = root + "13_Sunokotan/Arumisan00";
                    break;
                case 322:
                    path = root + "13_Sunokotan/Nanamechan00";
                    break;
                case 323:
                    path = root + "13_Sunokotan/Kuuchan00";
                    break;
                case 330:
                    path = root + "14_Ocutan/Ocutan00";
                    break;
                case 340:
                    path = root + "15_Maki/Maki00";
                    break;
                case 350:
                    path = root + "16_Seika/Seika00";
                    break;
            } 
        }

        return path;
    }

    /// <summary>
    /// Only 0 maps to a folder. The result ends with a slash so file names can be appended; any
    /// other number gives an empty string.
    /// </summary>
    public static string SeriesPath(int number)
    {
        string root = "Images/series/";
        string path = string.Empty;

        switch (number) {
            case 0:
                path = root + "querychan/";
                break;
            default:
                break;
        }

        return path;
    }
}
