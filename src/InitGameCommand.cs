/*
 * Creates the game's models once per app run, registers them with ObjectManager, keeps the
 * scene's prefabs across scenes and fills the player's catalogues from the config tables.
 */
using System.Collections.Generic;
using UnityEngine;

public class InitGameCommand : Command
{
    public void Excute(GameObject[] prefabs)
    {
        PackageModel pkgModel = new PackageModel();
        pkgModel.Init();
        ObjectManager.AddObject(pkgModel, PackageModel.ModelName);

        TaskModel taskModel = new TaskModel();
        taskModel.Init();
        ObjectManager.AddObject(taskModel, TaskModel.ModelName);

        AchiModel achiModel = new AchiModel();
        achiModel.UpdateAchi(new List<AchiData>());
        ObjectManager.AddObject(achiModel, AchiModel.ModelName);
        ObjectManager.AddObject(new FriendModel(), FriendModel.ModelName);
        ObjectManager.AddObject(new PlanetModel(), PlanetModel.ModelName);
        new InitMeldaraCommand().Execute();

        InitCatalogues(pkgModel);
        // The prefabs' scripts bind to the models as they wake.
        if (prefabs != null)
        {
            foreach (GameObject prefab in prefabs)
            {
                if (prefab != null)
                {
                    Object.DontDestroyOnLoad(Object.Instantiate(prefab));
                }
            }
        }
    }

    /// <summary>
    /// The shop's goods, pets, skills, boosts and avatars come from the config tables; what the
    /// player owns of them comes with the login reply.
    /// </summary>
    private void InitCatalogues(PackageModel pkgModel)
    {
        ConfigManager config = ConfigManager.Instance;
        List<PetEggData> eggs = new List<PetEggData>();
        List<DiamondShopItemData> diamonds = new List<DiamondShopItemData>();
        List<DiamondShopItemData> coins = new List<DiamondShopItemData>();
        List<DiamondShopItemData> creams = new List<DiamondShopItemData>();
        foreach (ShopConfigData goods in config.DiamondShopDB._dataTable)
        {
            int id = int.Parse(goods.GoodsID);
            // Goods sold for diamonds or money can be paid by SMS; the tables hold no code but the
            // goods ID, so that is the pay code the billing plug-in is given.
            if (goods.PayType != (int)PriceType.Coin)
            {
                ObjectManager.ConvertPayID[id] = goods.GoodsID;
            }
            switch (goods.StoreType)
            {
                case 3:
                    eggs.Add(PackageFactory.GetPetEggData(id));
                    break;
                case 4:
                    coins.Add(PackageFactory.GetDiamondShopItemData(id));
                    break;
                case 5:
                    creams.Add(PackageFactory.GetDiamondShopItemData(id));
                    break;
                default:
                    diamonds.Add(PackageFactory.GetDiamondShopItemData(id));
                    break;
            }
        }
        pkgModel.UpdatePetEggData(eggs);
        pkgModel.UpdateDiamondItemList(diamonds);
        pkgModel.UpdateCoinItemList(coins);
        pkgModel.UpdateCreamItemList(creams);
        pkgModel.UpdatePetData(new List<PetData>());

        List<SkillData> skills = new List<SkillData>();
        foreach (GrowingSkillConfigData skill in config.GrowingDB._dataTable)
        {
            skills.Add(PackageFactory.GetSkillData(skill.ID, 0));
        }
        pkgModel.UpdateSkillData(skills);

        List<BoostData> boosts = new List<BoostData>();
        foreach (BoostItemConfigData boost in config.BoostItemDB._dataTable)
        {
            boosts.Add(PackageFactory.GetBoostData(boost.ID, 0));
        }
        pkgModel.UpdateBoostData(boosts);

        List<AvatarData> avatars = new List<AvatarData>();
        foreach (AvatarConfigData avatar in config.AvatarDB._dataTable)
        {
            AvatarData data = PackageFactory.GetAvatarData(avatar.ID);
            if (data.AvatarPayType != (int)PriceType.Coin)
            {
                ObjectManager.ConvertPayID[avatar.ID] = avatar.ID.ToString();
            }
            avatars.Add(data);
        }
        pkgModel.UpdateAvatarData(avatars);
    }
}
