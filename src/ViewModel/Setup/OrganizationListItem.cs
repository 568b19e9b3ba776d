namespace Lorvalor.Client.Setup.ViewModel.Setup
{
    using Lorvalor.Client.Setup.Model.Api.Verify;

    /// <summary>
    /// Organization of the tree shown in a flat list; the level indents it.
    /// </summary>
    internal class OrganizationListItem
    {
        public OrganizationListItem(Organization organization, int level)
        {
            Organization = organization;
            Level = level;
        }

        public Organization Organization { get; }

        public int Level { get; }
    }
}
