/*
 * Plain serializable data holding a reward type and number, plus an achievement type and number.
 */
using System;
using UnityEngine;

namespace TalroDor.BallX
{
	[Serializable]
	public class Reward
	{
		public RewardType _rewardType;

		public int _rewardNumber;

		public AchievementType _achievementType;

		public int _achievementNums;
	}
}
