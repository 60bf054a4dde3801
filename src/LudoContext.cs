/*
 * Builds the Entitas context for the Ludo game, sizing every LudoEntity for all components listed
 * in LudoComponentsLookup. It also offers shortcut access to components meant to sit on a single
 * entity: Configs, LudoSlots, MySlot, PotAmount, TeenPattiRefs, and the PlayerSelf and Room flags.
 * Each shortcut finds its entity through the group for that component's matcher, so every read is
 * a fresh group lookup rather than a cached field. Set creates a new entity and fails if one
 * already exists, Replace updates or creates, Remove destroys the holding entity, and the flag
 * properties create or destroy an entity to match the assigned value.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Entitas;
using Ludo;
using TMPro;

public sealed class LudoContext : Entitas.Context<LudoEntity>
{
    /// <summary>
    /// Arguments in order: the component slot count (71), a starting creation index of 0, context
    /// info built from the lookup arrays, a factory giving each entity a SafeAERC reference
    /// counter, and the factory for new LudoEntity objects.
    /// </summary>
    public LudoContext()
        : base(
            LudoComponentsLookup.TotalComponents,
            0,
            new ContextInfo("Ludo", LudoComponentsLookup.componentNames, LudoComponentsLookup.componentTypes),
            entity => new SafeAERC(entity),
            () => new LudoEntity())
    {
    }

    /// <summary>
    /// Fetches the Configs group on each access and returns its only entity, or null when no entity
    /// has Configs; GetSingleEntity throws if two entities carry it.
    /// </summary>
    public LudoEntity configsEntity { get { return GetGroup(LudoMatcher.Configs).GetSingleEntity(); } }
    /// <summary>
    /// Dereferences configsEntity without a null check, so reading configs while no Configs entity
    /// exists throws a NullReferenceException; check hasConfigs first.
    /// </summary>
    public ConfigsComponent configs { get { return configsEntity.configs; } }
    public bool hasConfigs { get { return configsEntity != null; } }

    public LudoEntity SetConfigs(Ludo.Configs newValue)
    {
        // Set refuses a second entity because the getters above rely on the group holding at most
        // one.
        if (hasConfigs)
        {
            throw new EntitasException("Could not set Configs!\n" + this + " already has an entity with ConfigsComponent!",
                "You should check if the context already has a configsEntity before setting it or use context.ReplaceConfigs().");
        }
        // The component goes onto a brand-new entity rather than an existing one.
        var entity = CreateEntity();
        entity.AddConfigs(newValue);
        return entity;
    }

    public void ReplaceConfigs(Ludo.Configs newValue)
    {
        var entity = configsEntity;
        // Falls back to SetConfigs when no entity exists, so unlike Set this does not throw when
        // an entity is already present.
        if (entity == null)
        {
            entity = SetConfigs(newValue);
        }
        else
        {
            entity.ReplaceConfigs(newValue);
        }
    }

    public void RemoveConfigs()
    {
        // Destroys the whole entity, not just the component, so any other components placed on it
        // go too; with no Configs entity this throws on the null reference.
        configsEntity.Destroy();
    }


    public LudoEntity ludoSlotsEntity { get { return GetGroup(LudoMatcher.LudoSlots).GetSingleEntity(); } }
    public LudoSlotsComponent ludoSlots { get { return ludoSlotsEntity.ludoSlots; } }
    public bool hasLudoSlots { get { return ludoSlotsEntity != null; } }

    /// <summary>
    /// Same create-once rule as SetConfigs, applied to the list of LudoPlayerViewHolder values.
    /// </summary>
    public LudoEntity SetLudoSlots(List<LudoPlayerViewHolder> newValue)
    {
        if (hasLudoSlots)
        {
            throw new EntitasException("Could not set LudoSlots!\n" + this + " already has an entity with LudoSlotsComponent!",
                "You should check if the context already has a ludoSlotsEntity before setting it or use context.ReplaceLudoSlots().");
        }
        var entity = CreateEntity();
        entity.AddLudoSlots(newValue);
        return entity;
    }

    public void ReplaceLudoSlots(List<LudoPlayerViewHolder> newValue)
    {
        var entity = ludoSlotsEntity;
        if (entity == null)
        {
            entity = SetLudoSlots(newValue);
        }
        else
        {
            entity.ReplaceLudoSlots(newValue);
        }
    }

    public void RemoveLudoSlots()
    {
        ludoSlotsEntity.Destroy();
    }


    public LudoEntity mySlotEntity { get { return GetGroup(LudoMatcher.MySlot).GetSingleEntity(); } }
    public MySlotComponent mySlot { get { return mySlotEntity.mySlot; } }
    public bool hasMySlot { get { return mySlotEntity != null; } }

    /// <summary>
    /// Any int is accepted; no range check on the slot number happens here.
    /// </summary>
    public LudoEntity SetMySlot(int newValue)
    {
        if (hasMySlot)
        {
            throw new EntitasException("Could not set MySlot!\n" + this + " already has an entity with MySlotComponent!",
                "You should check if the context already has a mySlotEntity before setting it or use context.ReplaceMySlot().");
        }
        var entity = CreateEntity();
        entity.AddMySlot(newValue);
        return entity;
    }

    public void ReplaceMySlot(int newValue)
    {
        var entity = mySlotEntity;
        if (entity == null)
        {
            entity = SetMySlot(newValue);
        }
        else
        {
            entity.ReplaceMySlot(newValue);
        }
    }

    public void RemoveMySlot()
    {
        mySlotEntity.Destroy();
    }


    public LudoEntity playerSelfEntity { get { return GetGroup(LudoMatcher.PlayerSelf).GetSingleEntity(); } }

    public bool isPlayerSelf
    {
        get { return playerSelfEntity != null; }
        set
        {
            var entity = playerSelfEntity;
            // Acts only when the requested state differs from the current one, so assigning true
            // twice still leaves a single flagged entity.
            if (value != (entity != null))
            {
                if (value)
                {
                    // A new, otherwise empty entity carries the flag.
                    CreateEntity().isPlayerSelf = true;
                }
                else
                {
                    // Turning the flag off destroys its entity, including any other components it
                    // holds.
                    entity.Destroy();
                }
            }
        }
    }


    public LudoEntity potAmountEntity { get { return GetGroup(LudoMatcher.PotAmount).GetSingleEntity(); } }
    public PotAmountComponent potAmount { get { return potAmountEntity.potAmount; } }
    public bool hasPotAmount { get { return potAmountEntity != null; } }

    /// <summary>
    /// Holds a TextMeshProUGUI reference, under the same create-once rule as the other Set methods.
    /// </summary>
    public LudoEntity SetPotAmount(TextMeshProUGUI newValue)
    {
        if (hasPotAmount)
        {
            throw new EntitasException("Could not set PotAmount!\n" + this + " already has an entity with PotAmountComponent!",
                "You should check if the context already has a potAmountEntity before setting it or use context.ReplacePotAmount().");
        }
        var entity = CreateEntity();
        entity.AddPotAmount(newValue);
        return entity;
    }

    public void ReplacePotAmount(TextMeshProUGUI newValue)
    {
        var entity = potAmountEntity;
        if (entity == null)
        {
            entity = SetPotAmount(newValue);
        }
        else
        {
            entity.ReplacePotAmount(newValue);
        }
    }

    public void RemovePotAmount()
    {
        potAmountEntity.Destroy();
    }


    public LudoEntity roomEntity { get { return GetGroup(LudoMatcher.Room).GetSingleEntity(); } }

    public bool isRoom
    {
        get { return roomEntity != null; }
        set
        {
            var entity = roomEntity;
            // Same pattern as isPlayerSelf: true with no Room entity creates one, and false with
            // one present destroys it.
            if (value != (entity != null))
            {
                if (value)
                {
                    CreateEntity().isRoom = true;
                }
                else
                {
                    entity.Destroy();
                }
            }
        }
    }


    public LudoEntity teenPattiRefsEntity { get { return GetGroup(LudoMatcher.TeenPattiRefs).GetSingleEntity(); } }
    public TeenPattiRefsComponent teenPattiRefs { get { return teenPattiRefsEntity.teenPattiRefs; } }
    public bool hasTeenPattiRefs { get { return teenPattiRefsEntity != null; } }

    public LudoEntity SetTeenPattiRefs(Refs newValue)
    {
        if (hasTeenPattiRefs)
        {
            throw new EntitasException("Could not set TeenPattiRefs!\n" + this + " already has an entity with TeenPattiRefsComponent!",
                "You should check if the context already has a teenPattiRefsEntity before setting it or use context.ReplaceTeenPattiRefs().");
        }
        var entity = CreateEntity();
        entity.AddTeenPattiRefs(newValue);
        return entity;
    }

    public void ReplaceTeenPattiRefs(Refs newValue)
    {
        var entity = teenPattiRefsEntity;
        if (entity == null)
        {
            entity = SetTeenPattiRefs(newValue);
        }
        else
        {
            entity.ReplaceTeenPattiRefs(newValue);
        }
    }

    public void RemoveTeenPattiRefs()
    {
        // Like the other Remove methods, this destroys the entire entity and throws on null when
        // no entity has TeenPattiRefs.
        teenPattiRefsEntity.Destroy();
    }
}
