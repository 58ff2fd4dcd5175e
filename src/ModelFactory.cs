/*
 * Turns numeric ids into new model objects for level items and pickups, and builds pet models from
 * pet data. GetPhyItemModelByID picks a class from the id's thousands block alone.
 * GetItemModelByID first checks that block for grouped drops, and otherwise matches the whole id.
 * Each call returns a new instance, and initializing item models is left to the caller, as
 * PetModel.GetItemModel does by calling InitData on the result.
 */
using UnityEngine;

public class ModelFactory
{
    public ModelFactory()
    { }

    /// <summary>
    /// Get the PhyItemModel instance according to the given id
    /// </summary>
    public static PhyItemModel GetPhyItemModelByID(int id)
    {
        PhyItemModel phyItemModel;
        // Integer division keeps only the thousands block, so every id from 5000 to 5999 lands in
        // the same case; for example 5012 / 1000 = 5, which is then matched against the
        // PhyItemTypes values.
        switch (id / 1000)
        {
            // Stacked cases share one model class, so Platform and Assistant ids both get a
            // PlatformModel, and the Spring and Fan pairs below likewise map onto one class each.
            case (int)PhyItemTypes.Platform:
            case (int)PhyItemTypes.Assistant:
                phyItemModel = new PlatformModel();
                break;
            case (int)PhyItemTypes.Rotation:
                phyItemModel = new RotationModel();
                break;
            case (int)PhyItemTypes.Obstacle:
                phyItemModel = new ObstacleModel();
                break;
            case (int)PhyItemTypes.Spring:
            case (int)PhyItemTypes.Creamspring:
                phyItemModel = new SpringModel();
                break;
            case (int)PhyItemTypes.Fan:
            case (int)PhyItemTypes.CloudFan:
                phyItemModel = new FanModel();
                break;
            case (int)PhyItemTypes.BreakableLine:
                phyItemModel = new BreakableLineModel();
                break;
            case (int)PhyItemTypes.Launcher:
                phyItemModel = new LauncherModel();
                break;
            // Any block not listed also yields a PlatformModel, so this method never returns null.
            default:
                phyItemModel = new PlatformModel();
                break;
        }
        return phyItemModel;
    }

    /// <summary>
    /// Getthe ItemModel instance according to the given id
    /// </summary>
    public static ItemModel GetItemModelByID(int id)
    {
        ItemModel itemModel;
        // The block test runs before the exact-id switch, so any id whose thousands value equals
        // ItemDrop becomes an ItemGroupModel, even if it also equals one of the case values below.
        if (id / 1000 == (int)ItemCategory.ItemDrop)
        {
            itemModel = new ItemGroupModel();
        }
        else 
        {
            switch (id)
            {
                case (int)ItemTypes.Shield:
                    itemModel = new BoostItemModel(ItemTypes.Shield);
                    break;
                case (int)ItemTypes.SuperShoe:
                    itemModel = new BoostItemModel(ItemTypes.SuperShoe);
                    break;
                case (int)ItemTypes.Magnet:
                    itemModel = new BoostItemModel(ItemTypes.Magnet);
                    break;
                case (int)ItemTypes.AntiMagnet:
                    itemModel = new BoostItemModel(ItemTypes.AntiMagnet);
                    break;
                case (int)ItemTypes.IronBall:
                    itemModel = new BoostItemModel(ItemTypes.IronBall);
                    break;
                case (int)ItemTypes.Rocket:
                    itemModel = new BoostItemModel(ItemTypes.Rocket);
                    break;
                case (int)ItemTypes.Parachute:
                    itemModel = new BoostItemModel(ItemTypes.Parachute);
                    break;
                // Letter ids pass the enum member's name as a string, e.g. LetterType.B becomes
                // "B" and the Bonus id becomes "BONUS".
                case (int)ItemTypes.Letter_B:
                    itemModel = new LetterModel(LetterType.B.ToString());
                    break;
                case (int)ItemTypes.Letter_O:
                    itemModel = new LetterModel(LetterType.O.ToString());
                    break;
                case (int)ItemTypes.Letter_N:
                    itemModel = new LetterModel(LetterType.N.ToString());
                    break;
                case (int)ItemTypes.Letter_U:
                    itemModel = new LetterModel(LetterType.U.ToString());
                    break;
                case (int)ItemTypes.Letter_S:
                    itemModel = new LetterModel(LetterType.S.ToString());
                    break;
                case (int)ItemTypes.Bonus:
                    itemModel = new LetterModel(LetterType.BONUS.ToString());
                    break;
                // These ids are listed one by one rather than by block, so only the nine values
                // from 2003001 to 2003009 give a ScoreModel, and likewise 2004001 to 2004009 give
                // a CoinModel; 2003010 falls to the default.
                case 2003001:
                case 2003002:
                case 2003003:
                case 2003004:
                case 2003005:
                case 2003006:
                case 2003007:
                case 2003008:
                case 2003009:
                    itemModel = new ScoreModel();
                    break;
                case 2004001:
                case 2004002:
                case 2004003:
                case 2004004:
                case 2004005:
                case 2004006:
                case 2004007:
                case 2004008:
                case 2004009:
                    itemModel = new CoinModel();
                    break;
                case (int)ItemTypes.Exp:
                    itemModel = new ExperienceModel();
                    break;
                // Like the boost ids above, transform ids pass their own ItemTypes value to the
                // constructor, so one class covers each variant.
                case (int)ItemTypes.Ninja:
                    itemModel = new TransformModel(ItemTypes.Ninja);
                    break;
                case (int)ItemTypes.Paratrooper:
                    itemModel = new TransformModel(ItemTypes.Paratrooper);
                    break;
                case (int)ItemTypes.RocketMan:
                    itemModel = new TransformModel(ItemTypes.RocketMan);
                    break;
                case (int)ItemTypes.Magician:
                    itemModel = new TransformModel(ItemTypes.Magician);
                    break;
                case (int)ItemTypes.DeathWarrior:
                    itemModel = new TransformModel(ItemTypes.DeathWarrior);
                    break;
                // All eight JumpBoard ids map to a plain GuideModel built with no argument, so
                // this call does not pass the variant into the model.
                case (int)ItemTypes.JumpBoardJump:
                case (int)ItemTypes.JumpBoardLaunch:
                case (int)ItemTypes.JumpBoardRide:
                case (int)ItemTypes.JumpBoardTired:
                case (int)ItemTypes.JumpBoardCry:
                case (int)ItemTypes.JumpBoardShy:
                case (int)ItemTypes.JumpBoardEyesShut:
                case (int)ItemTypes.JumpBoardWaiter:
                    itemModel = new GuideModel();
                    break;
                // Unmatched ids return null here, unlike the platform default above, so callers
                // must check the result before using it.
                default:
                    itemModel = null;
                    break;
            }
        }
        return itemModel;
    }

    /// <summary>
    /// Get the PertModel intsance according to the given PetData
    /// </summary>
    public static PetModel GetPetModelByData(PetData petData)
    {
        // PetModel.InitData fills the new model and looks up the pet config by petData.PetID, so
        // the config must be loaded before this call.
        PetModel tempPetModel = new PetModel();
        tempPetModel.InitData(petData);
        return tempPetModel;
    }
}
