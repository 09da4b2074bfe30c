namespace ApacheLoga.App_Code
{
    /// <summary>
    /// Apache のログ形式（LogFormat の common, referer, agent, combined）
    /// </summary>
    public enum CustomLog
    {
        Common,
        Referer,
        Agent,
        Combined
    }
}
