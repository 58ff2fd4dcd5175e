/*
 * Builds an avatar's data from the avatar table, for the avatars listed in the login reply.
 */
using System.Linq;

public static class AvatarDataFactory
{
    /// <summary>
    /// A new AvatarData for the ID, or null when AvatarDB has no such avatar.
    /// </summary>
    public static AvatarData GetAvatarDataByID(int avatarID)
    {
        if (!ConfigManager.Instance.AvatarDB._dataTable.Any(item => item.ID == avatarID))
        {
            return null;
        }
        return PackageFactory.GetAvatarData(avatarID);
    }
}
