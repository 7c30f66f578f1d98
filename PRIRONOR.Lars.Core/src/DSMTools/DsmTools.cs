namespace PRIRONOR.Lars.Core.DSMTools
{
    /// <summary>
    /// Stages of a data download, numbered in the order they are reported.
    /// </summary>
    public enum DownloadDataResultState
    {
        CheckingForConnection = 0,
        GettingFileList = 1,
        SearchingForFile = 2,
        AddingToQueue = 3,
        // Other spellings the callers use, with the values of the members they name.
        AddingToDownLoadQueue = AddingToQueue,
        CheckingServerConnection = CheckingForConnection,
        GettingListOfFilesFromServer = GettingFileList,
    }

    /// <summary>
    /// Skill levels; numeric order runs from Basic to Special.
    /// </summary>
    public enum SkillSet
    {
        Basic = 0,
        Standard = 1,
        Expert = 2,
        Special = 3,
        // Names the callers use, numbered on from the members above.
        L1L2,
        L3ServicePoint,
    }

}
