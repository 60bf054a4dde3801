using System.Collections.Generic;
using Entitas;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Rummy
{
    /// <summary>
    /// Asks the server for a seat once per selected boot amount: a public table of the chosen
    /// points value, or the private table of the code (the server knows its points).
    /// </summary>
    public class JoinRoomSystem : ReactiveSystem<RummyEntity>
    {
        private const string ReqJoinPublic = "req::join::rummy";
        private const string ReqJoinPrivate = "req::join::rummy::private";
        private readonly Contexts _contexts;

        public JoinRoomSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                var sfsObj = new SFSObject();
                if (GameData.PrivateRoom)
                {
                    sfsObj.PutUtfString("private_code", GameData.PrivateCode);
                    _contexts.network.connection.value.Send(new ExtensionRequest(ReqJoinPrivate, sfsObj));
                }
                else
                {
                    sfsObj.PutFloat("points", entity.bootAmountSelected.value);
                    _contexts.network.connection.value.Send(new ExtensionRequest(ReqJoinPublic, sfsObj));
                }
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.hasBootAmountSelected;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.BootAmountSelected);
        }
    }
}
