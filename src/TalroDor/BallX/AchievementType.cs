namespace TalroDor.BallX
{
    /// <summary>
    /// One counter of AchievementManager per value.
    /// </summary>
    public enum AchievementType
    {
        _turn,
        _block_Five,
        _block_Ten,
        _playTimes,
        _ballNums,
        _bossNums,
        _tryNums,
        _boomNums,
        _killRowsNums,
        _killRowsNums_Single,
        _soundNums,
        _finishAll,
        _lookVideo_Single
    }
}
