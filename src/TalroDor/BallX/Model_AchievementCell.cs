/*
 	描述：成就的cell
*/
using UnityEngine;
using UnityEngine.UI;
using MyClassLibrary;

	namespace TalroDor.BallX
	{
		
		/// <summary>
		/// One achievement row. It shows progress toward _reward._achievementNums and, depending on
		/// Utils.achievementList[_index - 1], the progress view, a claim button or a claimed
		/// marker.
		/// </summary>
		public class Model_AchievementCell : MonoBehaviour 
		{

			//奖励所需进度
			[SerializeField]
			private Image _percentage;

			//可以领取
			[SerializeField]
			private Image 	_receive;

			//已经领取
			[SerializeField]
			private Image 	_received;

			//进入条
			[SerializeField]
			private Image 	_bar;
			//进度
			[SerializeField]
			private Text 	_percentageText;

			//可领取文字
			[SerializeField]
			private Text 	_receiveText;

			//已领取文字
			[SerializeField]
			private Text 	_receivedText;

			//描述
			[SerializeField]
			private Text 	_desc;

			private string 	_title;

			private string 	_describe;
			//隐藏
			public bool 	isHide;

			//显示
			public int 		Open;

			public bool 		isFinish;

			
			/// <summary>
			/// 1-based position in Utils.achievementList; for example, index 3 builds the keys
			/// "Achievement_title_3" and "Achievement_desc_3".
			/// </summary>
			[SerializeField]
			private	int 	_index;

			public Reward _reward;

			public float _current;

			private string 	_achievementState;

			void Awake()
			{

				ActiveButton(_receive).click = receiveReward;

				_title 		= "Achievement_title_"+_index;

				_describe  	= "Achievement_desc_"+_index;

			}

			//当前进度的管理
			public void Finish()
			{
				
				// A state that is already "receive" is left alone, so a claimed reward is not
				// offered again.
				isHide = false;

				_achievementState = Utils.achievementList[_index-1];
				Debug.Log("状态--****"+_achievementState);
				if(_achievementState != "receive")
				{
					Utils.ChangeAchievementState(_index,"finish");
				}

				UpdateState();

				Debug.Log("完成成就--****"+_title);

			}

			void OnEnable()
			{
				

				if(AchievementManager.GetInstance()== null)
				{
					return;
				}
				
				
				_current = AchievementManager.GetInstance().Check(_reward._achievementType);

				// For example, 30 of 50 gives 0.6, shown as "60%" with the bar scaled to 0.6;
				// above 1 the text and bar keep their earlier values.
				float percentage = _current/_reward._achievementNums;

				if(percentage <=1)
				{
					_percentageText.text = (int)(percentage*100)+"%";
					_bar.rectTransform.localScale = new Vector3(percentage,1f,1f);
				}

				if(isHide)
				{
					_desc.text = "??????";
				}
				else
				{
					_desc.text = "<color=#2742F2><size=12>" + LanguageMananger.GetInstance().GetString(_title) + "</size></color>\n"
											+LanguageMananger.GetInstance().GetString(_describe);
				}

				UpdateState();
				
			}

			//领取奖励
			private void receiveReward(MyButton my)
			{
				// The state is set before paying so that UpdateState swaps the claim button for
				// the claimed marker. Reward types other than Bomb and Diamond pay nothing.
				Utils.ChangeAchievementState(_index,"receive");
				UpdateState();

				switch(_reward._rewardType)
				{
					case RewardType.Bomb:
						Utils.AddBomb(_reward._rewardNumber);
						Model_ShopEffect.GetInstance().Show(ItemType.bomb,_reward._rewardNumber);
					break;
					
					case RewardType.Diamond:
						Utils.AddCoins(_reward._rewardNumber);
						Model_ShopEffect.GetInstance().Show(ItemType.diamond,_reward._rewardNumber);
					break;
				}

			}

			//状态初始化
			public void UpdateState()
			{
				// All three views are hidden first, so a null list or an index beyond its length
				// leaves the row showing none of them.
				_percentage.gameObject.SetActive(false);
				_receive.gameObject.SetActive(false);
				_received.gameObject.SetActive(false);

				if(Utils.achievementList == null)
				{
					return;
				}

				if(_index >Utils.achievementList.Length)
				{
					return;
				}

				_achievementState = Utils.achievementList[_index - 1];
			
				switch(_achievementState)
				{
					case "finish":
						_receive.gameObject.SetActive(true);
					break;
					
					case "receive":
						_received.gameObject.SetActive(true);
					break;
					
					// Any state other than "finish" or "receive" counts as still in progress.
					default:
						_percentage.gameObject.SetActive(true);
					break;
				}
			}

			protected MyButton ActiveButton(Image image) {
	            // Reuses the MyButton already on the image or adds one, so repeated wiring does
	            // not stack components.
	            MyButton btn = image.GetComponent<MyButton>();
	            if (btn == null) {
	                btn = image.gameObject.AddComponent<MyButton>();
	            }
	            return btn;
	        }
		}
	}
