namespace NormeLin.Services.DataBase.Profiles.WorkUnit.Replace;

// Written here: the notifications that the replace sends after it has repointed the profile, which no piece held. The
// replace is refused before them when the profile has parts or production entities, so they are handed empty lists;
// nothing shows how others are told of a change, so a list with items is refused.
public partial class ReplaceWorkUnit
{
    private static Task NotifyPartsChanged(IEnumerable<int> parts)
        => parts.Any() ? throw new NotSupportedException("ReplaceWorkUnit.NotifyPartsChanged: no piece shows how parts are notified") : Task.CompletedTask;

    private static Task NotifyProductionEntitiesChanged(IEnumerable<int> productionEntities)
        => productionEntities.Any() ? throw new NotSupportedException("ReplaceWorkUnit.NotifyProductionEntitiesChanged: no piece shows how production entities are notified") : Task.CompletedTask;
}
