/*
 * Sends the join request to the server once a boot amount is selected. Execute packs the blinds
 * from GameData into an SFSObject and sends it as an extension request. When GameData marks a
 * private room, it adds the private code and uses the private command instead. The triggering
 * entity is then marked for destruction.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Poker
{
	public class JoinRoomSystem : ReactiveSystem<PokerEntity>
	{
		private const string ReqJoinPublic = "req::join::poker";
		private const string ReqJoinPrivate = "req::join::poker::private";
		private readonly Contexts _contexts;

		public JoinRoomSystem(Contexts contexts) : base(contexts.poker)
		{
			_contexts = contexts;
		}
		
		protected override void Execute(List<PokerEntity> entities)
		{
			entities.ForEach(entity =>
			{
				var sfsObj = new SFSObject();

				if (entity.hasBootAmountSelected)
				{
					sfsObj.PutFloat("small_blind", GameData.SmallBlinds);
					sfsObj.PutFloat("big_blind", GameData.BigBlinds);

					Debug.LogError("Private ?? " + GameData.PrivateCode + " :: " + GameData.PrivateRoom + " :: " +
					               GameData.SmallBlinds + " :: " + GameData.BigBlinds);
					
					if (GameData.PrivateRoom)
					{
						sfsObj.PutUtfString("private_code", GameData.PrivateCode);
						_contexts.network.connection.value.Send(new ExtensionRequest(ReqJoinPrivate, sfsObj));
					}
					else
					{
						_contexts.network.connection.value.Send(new ExtensionRequest(ReqJoinPublic, sfsObj));
					}
				}
				
				// Marking the entity after the send consumes the selection.
				entity.isDestroy = true;
			});
		}

		protected override bool Filter(PokerEntity entity)
		{
			return entity.hasBootAmountSelected;
		}

		protected override ICollector<PokerEntity> GetTrigger(IContext<PokerEntity> context)
		{
			return context.CreateCollector(PokerMatcher.AnyOf(PokerMatcher.BootAmountSelected));
		}
	}
}
