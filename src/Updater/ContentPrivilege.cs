/*
 * Immutable pairing of a user id with the access it grants; ContentItem.IsUserAllowed looks these
 * up by UserId, ignoring case.
 */
namespace LorleTec.Updater
{
    internal class ContentPrivilege
    {
        public ContentPrivilege(ContentAccess access, string userId)
        {
            this.Access = access;
            this.UserId = userId;
        }

        public ContentAccess Access { get; private set; }
        public string UserId { get; private set; }
    }
}
