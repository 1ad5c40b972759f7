namespace TorviMex.Core
{
    /// <summary>
    /// Something that keeps its progress in PlayerPrefs.
    /// </summary>
    public interface IloadSave
    {
        void Load();

        void Save();
    }
}
