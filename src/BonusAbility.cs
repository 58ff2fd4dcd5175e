/*
 * When a letter item is hit, adds its letter to the model's bonus word, or gives 10 coins and
 * shows a coin text effect if that letter is already held.
 */
using UnityEngine;

public class BonusAbility : BaseAbility {

	#region Constructors
	public BonusAbility():base(){
	}
	#endregion

	#region Event Handlers
	void EventHitPhyItemHandle(NotifyArgs e){
		ItemArgs args = e as ItemArgs;
		ItemView itemView = args.TargetView;
		if(itemView.ItemModel.Type == ItemTypes.Letter){
			LetterModel letterModel = itemView.ItemModel as LetterModel; 
			// Letters already in the word are never added twice; each repeat is worth 10 coins
			// instead.
			if(!m_meldaraModel.BonusWord.Contains(letterModel.Letter)){
				m_meldaraModel.AddBonusWord(letterModel.Letter); 
			}else{
				m_meldaraModel.Coin += 10;
				TextFactory.Instance.ShowTextEffect(10, itemView.transform.position, EffectTypes.EffectCoin);
			}
		}
	}
	#endregion 

	#region Methods
	protected override void RegistEventHandler(){
		AddEventHandler(NotifyEventTypes.EventHitItem.ToString(),
		                new NotifyManager.StandardDelegate(EventHitPhyItemHandle));

	}
	#endregion
}
