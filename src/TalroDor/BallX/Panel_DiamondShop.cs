/*
 * Diamond shop panel that fills its cells from DataShop before each opening and shows the current
 * gold count.
 */
using UnityEngine;
using UnityEngine.UI;

	namespace TalroDor.BallX
	{
		
		public class Panel_DiamondShop : PanelCore
		{

			//商店实例
			public static Panel_DiamondShop instance; 

			[SerializeField]
			private Model_DiamondCell[] 		_cellList;

			[SerializeField]
			private Text _goldNum;

			void Start()
			{
				
				InitData();
			}
		
			public override void InitData()
			{
			
				base.InitData();
				instance = this;
			
				UpdateGold();
			}

			protected override void PrePareOpen()
			{	
				for(int i = 0; i<_cellList.Length; i++)
				{
					// Cells pair with diamondDetailList by index, so the list needs at least as
					// many entries as _cellList.
					_cellList[i].UpdateData(DataShop.instance.diamondDetailList[i]);
				}
					

				UpdateGold();
				
			}

			public void UpdateGold()
			{
				_goldNum.text = "X" + Utils.currentGold;
			}
		}
	}
