namespace MitaBex.Environment
{
    /// <summary>
    /// アプリケーションが利用するデータフォルダ.
    /// </summary>
    public class AppDataFolder
    {
    }
}
