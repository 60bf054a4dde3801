/*
 * Creates one instance of each game context. It then uses reflection to run every public method of
 * its own type that is marked PostConstructor, which registers a PlayerId primary index in the
 * ludo, rummy, poker and tournament contexts. The extension methods look up entities by player id
 * through those indices, so they rely on this constructor having run.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System;
using System.Linq;
using System.Reflection;

public class Contexts : IContexts {

	static Contexts _sharedInstance;
	/// <summary>
	/// The same key both registers and looks up each index, so the two must stay identical.
	/// </summary>
	public const string PlayerId = "PlayerId";

	/// <summary>
	/// Creates the shared instance on first read. If the setter assigns null, the next read builds
	/// a new one.
	/// </summary>
	public static Contexts sharedInstance {
		get {
			if(_sharedInstance == null)
			{
				_sharedInstance = new Contexts();
			}

			return _sharedInstance;
		}
		set { _sharedInstance = value; }
	}
	public LoginContext login { get; set; }
	public LudoContext ludo { get; set; }
	public NetworkContext network { get; set; }
	public PokerContext poker { get; set; }
	public RummyContext rummy { get; set; }
	public TournamentContext tournament { get; set; }

	/// <summary>
	/// A new array is built on each read, and Reset walks it in this order.
	/// </summary>
	public IContext[] allContexts { get { return new IContext[] { login, ludo, network, poker, rummy, tournament }; } }

	public Contexts()
	{
		login = new LoginContext();
		ludo = new LudoContext();
		network = new NetworkContext();
		poker = new PokerContext();
		rummy = new RummyContext();
		tournament = new TournamentContext();

		// GetMethods returns only public methods, so a PostConstructor method must be public or it
		// will never be called.
		var postConstructors =
			System.Linq.Enumerable.Where(
				this.GetType().GetMethods(), method =>
				System.Attribute.IsDefined(method, typeof(Entitas.CodeGeneration.Attributes.PostConstructorAttribute))
			);

		foreach(MethodInfo methodInfo in postConstructors)
		{ 
			// The arguments are null because these methods take no parameters.
			methodInfo.Invoke(this, null);
		}

	}

	public void Reset()
	{
		foreach(IContext context in allContexts)
		{
			context.Reset();
		}
	}

	[Entitas.CodeGeneration.Attributes.PostConstructor]
	public void InitializeEntityIndices()
	{
		// A primary index maps each PlayerIdComponent Value to one entity, so only one entity per
		// context may carry a given id. The login and network contexts get no such index.
		ludo.AddEntityIndex(new PrimaryEntityIndex<LudoEntity, string> (
				PlayerId,
				ludo.GetGroup(LudoMatcher.PlayerId),
				(e, c) => ((PlayerIdComponent)c).Value));
		rummy.AddEntityIndex(new PrimaryEntityIndex<RummyEntity, string> (
				PlayerId,
				rummy.GetGroup(RummyMatcher.PlayerId),
				(e, c) => ((PlayerIdComponent)c).Value));
		poker.AddEntityIndex(new PrimaryEntityIndex<PokerEntity, string> (
				PlayerId,
				poker.GetGroup(PokerMatcher.PlayerId),
				(e, c) => ((PlayerIdComponent)c).Value));
		tournament.AddEntityIndex(new PrimaryEntityIndex<TournamentEntity, string> (
				PlayerId,
				tournament.GetGroup(TournamentMatcher.PlayerId),
				(e, c) => ((PlayerIdComponent)c).Value));
	}

}

public static class ContextsExtensions {

		/// <summary>
		/// GetEntity returns null when no entity has this id. The cast requires that the index was
		/// registered as this exact type under PlayerId.
		/// </summary>
		public static LudoEntity GetEntityWithPlayerId(this LudoContext context, string Value) {
				return ((PrimaryEntityIndex<LudoEntity, string>)context.GetEntityIndex(Contexts.PlayerId)).GetEntity(Value);
		}
		public static RummyEntity GetEntityWithPlayerId(this RummyContext context, string Value) {
				return ((PrimaryEntityIndex<RummyEntity, string>)context.GetEntityIndex(Contexts.PlayerId)).GetEntity(Value);
		}
		public static PokerEntity GetEntityWithPlayerId(this PokerContext context, string Value) {
				return ((PrimaryEntityIndex<PokerEntity, string>)context.GetEntityIndex(Contexts.PlayerId)).GetEntity(Value);
		}
		public static TournamentEntity GetEntityWithPlayerId(this TournamentContext context, string Value) {
				return ((PrimaryEntityIndex<TournamentEntity, string>)context.GetEntityIndex(Contexts.PlayerId)).GetEntity(Value);
		}
}
