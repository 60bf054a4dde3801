/*
 * Creates a scene object for each entity that gains an asset path. The prefab is loaded from
 * Resources, placed under the "GamePlay" object, and its IView is linked back and stored on the
 * entity.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Ludo
{
	public class AddViewSystem :  ReactiveSystem<LudoEntity>
	{
		private readonly Transform _parent;
		public AddViewSystem(Contexts context)
			: base(context.ludo)
		{
			// The parent is looked up once, so the "GamePlay" object must exist when this system
			// is built.
			_parent = GameObject.Find("GamePlay").transform;			
		}

		protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
		{
			return context.CreateCollector(LudoMatcher.Asset);
		}

		protected override bool Filter(LudoEntity entity)
		{
			// Skipping entities that already have a view keeps a replaced asset from spawning a
			// second object.
			return entity.hasAsset && !entity.hasView;
		}

		protected override void Execute(List<LudoEntity> entities)
		{
			foreach (var entity in entities)
			{
				entity.AddView(InstantiateView(entity));
			}
		}

		private IView InstantiateView(LudoEntity entity)
		{
			var instance = Object.Instantiate(Resources.Load<GameObject>(entity.asset.value), _parent);
			var view = instance.GetComponent<IView>();
			view.Link(entity);
			                
			return view;
		}
	}
}
