/*
 * Keeps persistent achievement counters in ObscuredPrefs, raises them on game events and marks
 * achievement cells finished once a counter reaches a cell's target. Init loads every counter and
 * must run before Add or Check. Add raises and stores one counter, then passes the new count to
 * isFinish, which walks _achievementList, updates each matching cell's visibility and finishes
 * cells whose target is reached. Each completion found through Add calls Add for _finishAll, which
 * recurses once more. PlayDate and IsBossDifference keep a last-seen date and a stored list of
 * boss ids.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace TalroDor.BallX
{
    public class AchievementManager : MonoBehaviour
    {

        /// <summary>
        /// Cells scanned by UpdateState and isFinish; each cell's _reward._achievementType decides
        /// which counter it is tested against.
        /// </summary>
        public List<Model_AchievementCell> _achievementList = new List<Model_AchievementCell>();

        private static AchievementManager _instance;
        /// <summary>
        /// Returns whatever the most recent Awake stored, so it is null before any
        /// AchievementManager has woken.
        /// </summary>
        public static AchievementManager GetInstance()
        {
            return _instance;
        }
        void Awake()
        {
            _instance = this;
        }

        public void UpdateState()
        {
            // Count is read once, so cells appended during the loop are not visited.
            int length = _achievementList.Count;
            for (int i = 0; i < length; ++i)
            {
                _achievementList[i].UpdateState();
            }
        }

        /// <summary>
        /// Storage keys for the counters; Init, Add and DeleteOne must use the same key for a given
        /// counter or values will not round-trip.
        /// </summary>
        private static readonly string TURN = "Turn";
        private static readonly string BLOCK_FIVE = "Block_Five";
        private static readonly string BLOCK_TEN = "Block_Ten";
        private static readonly string PLAYTIMES = "PlayTimes";
        private static readonly string BALLNUMS = "BallNums";
        private static readonly string BOSSNUMS = "BossNums";
        private static readonly string TRYNUMS = "TryNums";
        private static readonly string BOOMNUMS = "BoomNums";
        private static readonly string KILLROWSNUMS = "KillRowsNums";
        private static readonly string KILLROWSNUMS_SINGLE = "KillRowsNums_Single";
        private static readonly string SOUNDNUMS = "SoundNums";
        private static readonly string FINISHALL = "FinishAll";

        private static readonly string LOOKVIDEO = "LookVideo";

        /// <summary>
        /// Keys for three visibility flags; a missing flag reads as true (hidden) and only Add ever
        /// writes false.
        /// </summary>
        private static readonly string LOOKVIDEO_HIDE = "_lookVideo_Hide";
        private static readonly string KILLROWSNUMS_SINGLE_HIDE = "_killRowsNums_Single_Hide";
        private static readonly string BOSSNUMS_HIDE = "_bossNums_Hide";


        /// <summary>
        /// These fields mirror the stored values; Init overwrites whatever the inspector holds.
        /// </summary>
        [SerializeField]
        private ObscuredInt _turn;
        [SerializeField]
        private ObscuredInt _block_Five;
        [SerializeField]
        private ObscuredInt _block_Ten;
        [SerializeField]
        private ObscuredInt _playTimes;

        [SerializeField]
        private ObscuredInt _ballNums;
        [SerializeField]
        private ObscuredInt _bossNums;
        [SerializeField]
        private ObscuredInt _tryNums;
        [SerializeField]
        private ObscuredInt _boomNums;
        [SerializeField]
        private ObscuredInt _killRowsNums;
        [SerializeField]
        private ObscuredInt _killRowsNums_Single;
        [SerializeField]
        private ObscuredInt _soundNums;
        [SerializeField]
        private ObscuredInt _finishAll;
        [SerializeField]
        private ObscuredInt _lookVideo;
        /// <summary>
        /// Loaded by Init, but isFinish reads the flags from storage rather than from these fields.
        /// </summary>
        ObscuredBool _lookVideo_Hide;
        ObscuredBool _killRowsNums_Single_Hide;
        ObscuredBool _bossNums_Hide;
        [SerializeField]
        private ObscuredString _lastDate;
        /// <summary>
        /// Boss ids seen so far, each followed by '|', e.g. "3|7|".
        /// </summary>
        [SerializeField]
        private ObscuredString _bossId;

        public void Init()
        {
            _turn = ObscuredPrefs.GetInt(TURN, 0);
            // A stored 0 or a missing key both give 1 in memory; that 1 is not written back until
            // Add stores a later value.
            if (_turn == 0)
            {
                _turn++;
            }
            _block_Five = ObscuredPrefs.GetInt(BLOCK_FIVE, 0);
            _block_Ten = ObscuredPrefs.GetInt(BLOCK_TEN, 0);
            _playTimes = ObscuredPrefs.GetInt(PLAYTIMES, 0);
            _ballNums = ObscuredPrefs.GetInt(BALLNUMS, 0);
            _bossNums = ObscuredPrefs.GetInt(BOSSNUMS, 0);
            _tryNums = ObscuredPrefs.GetInt(TRYNUMS, 0);
            _boomNums = ObscuredPrefs.GetInt(BOOMNUMS, 0);
            _killRowsNums = ObscuredPrefs.GetInt(KILLROWSNUMS, 0);
            _killRowsNums_Single = ObscuredPrefs.GetInt(KILLROWSNUMS_SINGLE, 0);
            _soundNums = ObscuredPrefs.GetInt(SOUNDNUMS, 0);
            _finishAll = ObscuredPrefs.GetInt(FINISHALL, 0);

            _lookVideo = ObscuredPrefs.GetInt(LOOKVIDEO, 0);

            _lookVideo_Hide = ObscuredPrefs.GetBool(LOOKVIDEO_HIDE, true);
            _killRowsNums_Single_Hide = ObscuredPrefs.GetBool(KILLROWSNUMS_SINGLE_HIDE, true);
            _bossNums_Hide = ObscuredPrefs.GetBool(BOSSNUMS_HIDE, true);

            // LASTDATE and BOSSID are declared below, but static readonly initializers run before
            // any instance method, so they are set here.
            _lastDate = ObscuredPrefs.GetString(LASTDATE, string.Empty);
            _bossId = ObscuredPrefs.GetString(BOSSID,string.Empty);
        }

        private static readonly string LASTDATE = "LASTDATE";

        private static readonly string BOSSID = "BOSSID";

        /// <summary>
        /// Raises the counter for the type, stores it, checks the cells against the new count and
        /// then flushes storage. For _ballNums the passed value is stored as the total instead of
        /// being incremented.
        /// </summary>
        public void Add(AchievementType _achievementType, int balls = 0)
        {
            // For every type except _ballNums, the caller's balls value is overwritten with the
            // new count, e.g. _turn 4 becomes 5 and 5 is stored and checked.
            switch (_achievementType)
            {
                case AchievementType._turn:
                    balls = ++_turn;
                    ObscuredPrefs.SetInt(TURN, balls);
                    break;
                case AchievementType._block_Five:
                    balls = ++_block_Five;
                    ObscuredPrefs.SetInt(BLOCK_FIVE, balls);
                    break;
                case AchievementType._block_Ten:
                    balls = ++_block_Ten;
                    ObscuredPrefs.SetInt(BLOCK_TEN, balls);
                    break;
                case AchievementType._ballNums:
                    _ballNums = balls;
                    ObscuredPrefs.SetInt(BALLNUMS, balls);
                    break;
                case AchievementType._boomNums:
                    balls = ++_boomNums;
                    ObscuredPrefs.SetInt(BOOMNUMS, balls);
                    break;
                case AchievementType._bossNums:
                    balls = ++_bossNums;
                    // From the third boss on the flag is stored as false; nothing in this class
                    // sets it back to true.
                    if (balls >= 3)
                    {
                        ObscuredPrefs.SetBool(BOSSNUMS_HIDE, false);
                    }
                    ObscuredPrefs.SetInt(BOSSNUMS, balls);
                    break;
                case AchievementType._playTimes:
                    balls = ++_playTimes;
                    ObscuredPrefs.SetInt(PLAYTIMES, balls);
                    break;
                case AchievementType._soundNums:
                    balls = ++_soundNums;
                    ObscuredPrefs.SetInt(SOUNDNUMS, balls);
                    break;
                case AchievementType._tryNums:
                    balls = ++_tryNums;
                    ObscuredPrefs.SetInt(TRYNUMS, balls);
                    break;
                case AchievementType._killRowsNums:
                    balls = ++_killRowsNums;
                    ObscuredPrefs.SetInt(KILLROWSNUMS, balls);
                    break;
                case AchievementType._killRowsNums_Single:
                    balls = ++_killRowsNums_Single;
                    // The single-row flag is cleared from the second count on; the video flag
                    // below is cleared on the first.
                    if (balls >= 2)
                    {
                        ObscuredPrefs.SetBool(KILLROWSNUMS_SINGLE_HIDE, false);
                    }
                    ObscuredPrefs.SetInt(KILLROWSNUMS_SINGLE, balls);
                    break;
                case AchievementType._lookVideo_Single:
                    balls = ++_lookVideo;
                    if (balls >= 1)
                    {
                        ObscuredPrefs.SetBool(LOOKVIDEO_HIDE, false);
                    }
                    ObscuredPrefs.SetInt(LOOKVIDEO, balls);
                    break;
                case AchievementType._finishAll:
                    balls = ++_finishAll;
                    ObscuredPrefs.SetInt(FINISHALL, balls);
                    break;
            }
            Debug.Log(_achievementType.ToString() + "-----"+ balls);
            // finish is true here, so each newly completed cell also raises _finishAll through a
            // nested Add.
            isFinish(_achievementType, balls,true);
            // Saving after isFinish also flushes the values written by any nested _finishAll
            // calls.
            ObscuredPrefs.Save();
        }

        /// <summary>
        /// Only unfinished cells of the given type are touched. Visibility is updated first, then a
        /// cell finishes when its _achievementNums is at most Number, e.g. target 10 with Number 10
        /// finishes, with 9 it does not.
        /// </summary>
        public void isFinish(AchievementType _achievementType, int Number, bool finish = true)
        {
            for (int i = 0; i < _achievementList.Count; ++i)
            {
                if (!_achievementList[i].isFinish && _achievementList[i]._reward._achievementType == _achievementType)
                {
                    // These two types reveal a cell when the counter field reaches the cell's Open
                    // threshold, independent of Number.
                    if (_achievementType == AchievementType._tryNums)
                    {
                        if(_tryNums >= _achievementList[i].Open)
                        {
                            _achievementList[i].isHide = false;
                        }
                    }
                    if (_achievementType == AchievementType._killRowsNums)
                    {
                        if (_killRowsNums >= _achievementList[i].Open)
                        {
                            _achievementList[i].isHide = false;
                        }
                    }
                    // These three types copy the stored flag, so their cells stay hidden until Add
                    // has cleared it.
                    if (_achievementType == AchievementType._killRowsNums_Single)
                    {
                        _achievementList[i].isHide = ObscuredPrefs.GetBool(KILLROWSNUMS_SINGLE_HIDE, true);
                    }
                    if (_achievementType == AchievementType._lookVideo_Single)
                    {
                        _achievementList[i].isHide = ObscuredPrefs.GetBool(LOOKVIDEO_HIDE, true);
                    }
                    if (_achievementType == AchievementType._bossNums)
                    {
                        _achievementList[i].isHide = ObscuredPrefs.GetBool(BOSSNUMS_HIDE, true);
                    }
                    if (_achievementList[i]._reward._achievementNums <= Number)
                    {
                        // isFinish is set before the nested Add, so the recursive scan skips this
                        // cell and the recursion ends.
                        _achievementList[i].isFinish = true;
                        // A finished cell is always shown, overriding the visibility chosen above.
                        _achievementList[i].isHide = false;
                        if (finish)
                        {
                            // Passing finish as false, as Check does, completes cells without
                            // counting them toward _finishAll.
                            Add(AchievementType._finishAll, 0);
                        }
                        _achievementList[i].Finish();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the counter as a float and runs the completion scan without raising _finishAll.
        /// A type not in the switch leaves num at 0.
        /// </summary>
        public float Check(AchievementType _achievementType)
        {
            float num = 0;
            switch (_achievementType)
            {
                case AchievementType._turn:
                    num = _turn;
                    break;
                case AchievementType._block_Five:
                    num = _block_Five;
                    break;
                case AchievementType._block_Ten:
                    num = _block_Ten;
                    break;
                case AchievementType._lookVideo_Single:
                    num = _lookVideo;
                    break;
                case AchievementType._ballNums:
                    num = _ballNums;
                    break;
                case AchievementType._boomNums:
                    num = _boomNums;
                    break;
                case AchievementType._bossNums:
                    num = _bossNums;
                    break;
                case AchievementType._playTimes:
                    num = _playTimes;
                    break;
                case AchievementType._soundNums:
                    num = _soundNums;
                    break;
                case AchievementType._tryNums:
                    num = _tryNums;
                    break;
                case AchievementType._killRowsNums:
                    num = _killRowsNums;
                    break;
                case AchievementType._killRowsNums_Single:
                    num = _killRowsNums_Single;
                    break;
                case AchievementType._finishAll:
                    num = _finishAll;
                    break;
            }
            isFinish(_achievementType, (int)num,false);
            return num;
        }

        public void DeleteOne()
        {
            // Only these seven counters and the boss list are reset; play times, tries, bombs, row
            // kills, sounds, _finishAll, the hide flags and the last date keep their values.
            ObscuredPrefs.SetInt(BOSSNUMS, 0);
            ObscuredPrefs.SetInt(BALLNUMS, 0);
            ObscuredPrefs.SetInt(TURN, 0);
            ObscuredPrefs.SetInt(LOOKVIDEO, 0);
            ObscuredPrefs.SetInt(KILLROWSNUMS_SINGLE, 0);
            ObscuredPrefs.SetInt(BLOCK_FIVE, 0);
            ObscuredPrefs.SetInt(BLOCK_TEN, 0);
            ObscuredPrefs.SetString(BOSSID, string.Empty);
            // Init reloads the fields so they match storage; _turn becomes 1 in memory.
            Init();
            ObscuredPrefs.Save();
        }

        /// <summary>
        /// Returns true when today's date string, in the current culture's format, differs from the
        /// last one seen, and stores today's date.
        /// </summary>
        public bool PlayDate()
        {
            // The string depends on the current culture, so a culture change also counts as a new
            // day; with an empty stored date the first call returns true.
            String result = DateTime.Today.ToString();
            if (_lastDate != result)
            {
                _lastDate = result;
                ObscuredPrefs.SetString(LASTDATE, result);
                ObscuredPrefs.Save();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true and records id the first time it is seen, false afterwards. With "3|7|", id
        /// 7 gives false and id 9 stores "3|7|9|" and gives true.
        /// </summary>
        public bool IsBossDifference(int id)
        {
            if (_bossId != null)
            {
                // RemoveEmptyEntries drops the empty piece after the trailing '|'; int.Parse
                // throws on any non-numeric entry.
                string[] strList = _bossId.ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strList.Length; i++)
                {
                    if (int.Parse(strList[i]) == id)
                    {
                        return false;
                    }
                }
            }

            _bossId += (id + "|");

            ObscuredPrefs.SetString(BOSSID, _bossId);
            ObscuredPrefs.Save();
            return true;
        }

    }
}
