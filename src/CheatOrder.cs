/*
 * Maps keyboard keys to direct changes in game state for testing. Each key acts once per press,
 * because GetKeyDown is true only in the frame the key goes down.
 */
using UnityEngine;

public class CheatOrder : MonoBehaviour
{
	void Update()
	{
		//激活加时
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			// The bonus word is cleared before this boost event is raised.
			ObjectManager.MyMeldaraModel.BonusWord.Clear();
			NotifyManager.RaiseEvent(NotifyEventTypes.OperateBoost.ToString(), new BoostArgs
			                         {
			                         	BoostID = 2001006
			                         });
		}
		
		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			// Score, coin and exp each rise by 10000 in one press.
			ObjectManager.MyMeldaraModel.Score += 10000;
			ObjectManager.MyMeldaraModel.Coin  += 10000;
			ObjectManager.MyMeldaraModel.Exp += 10000;
		}
		
		if (Input.GetKeyDown(KeyCode.I))
		{
			NotifyManager.RaiseEvent(NotifyEventTypes.OperateBoost.ToString(), new BoostArgs
			                         {
			                         	BoostID = 2001005
			                         });
		}
		
		if (Input.GetKeyDown(KeyCode.K))
		{
			NotifyManager.RaiseEvent(NotifyEventTypes.OperateBoost.ToString(), new BoostArgs
			                         {
			                         	BoostID = 2001004
			                         });
		}
		
		if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			// Keys 3 to 5 set the type and also set Life to 2; keys 6 and 7 change the type only.
			ObjectManager.MyMeldaraModel.Type = MeldaraTypes.Ninja;
			ObjectManager.MyMeldaraModel.Life = 2;
		}
		
		if (Input.GetKeyDown(KeyCode.Alpha4))
		{
			ObjectManager.MyMeldaraModel.Type = MeldaraTypes.Paratrooper;
			ObjectManager.MyMeldaraModel.Life = 2;
		}
		
		if (Input.GetKeyDown(KeyCode.Alpha5))
		{
			ObjectManager.MyMeldaraModel.Type = MeldaraTypes.RocketMan;
			ObjectManager.MyMeldaraModel.Life = 2;
		}

		if (Input.GetKeyDown(KeyCode.Alpha6))
		{
			ObjectManager.MyMeldaraModel.Type = MeldaraTypes.Magician;
		}
		
		if (Input.GetKeyDown(KeyCode.Alpha7))
		{
			ObjectManager.MyMeldaraModel.Type = MeldaraTypes.DeathWarrior;
		}
		
		if (Input.GetKeyDown(KeyCode.B))
		{
			// Keys B, O, N, U and S each add their own letter to the bonus word.
			ObjectManager.MyMeldaraModel.AddBonusWord("B");
		}
		
		if (Input.GetKeyDown(KeyCode.O))
		{
			ObjectManager.MyMeldaraModel.AddBonusWord("O");
		}
		
		if (Input.GetKeyDown(KeyCode.N))
		{
			ObjectManager.MyMeldaraModel.AddBonusWord("N");
		}
		
		if (Input.GetKeyDown(KeyCode.U))
		{
			ObjectManager.MyMeldaraModel.AddBonusWord("U");
		}
		
		if (Input.GetKeyDown(KeyCode.S))
		{
			ObjectManager.MyMeldaraModel.AddBonusWord("S");
		}

		if (Input.GetKeyDown(KeyCode.T))
		{
			// Completes whichever task is the current TaskChoice.
			ObjectManager.MyTaskModel.TaskOK(ObjectManager.MyTaskModel.TaskChoice);
		}
	}
}
