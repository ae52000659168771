/*
 * Converts between this wrapper's interface objects and the Wpm and Actcut library objects they
 * carry. Each single-object method is an extension that reads the wrapper's Internal property,
 * checks that it is the expected library type, and casts it, throwing InvalidOperationException on
 * a mismatch. The two sequence methods convert entity sequences in either direction: they wrap
 * each library entity in an Entity, or unwrap each wrapper through ToEntity.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V413.R1
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using global::Actcut.ResourceManager;
  using global::Wpm.Implement.Manager;

  using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
  using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;

  internal static class SolrozoCamHelper
  {
    public static global::Wpm.Implement.Manager.IContext ToContext(
      this Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context)
    {
      // The is test is also false when InternalContext is null, so a wrapper with no inner object
      // throws here instead of returning null.
      if (!(context.InternalContext is global::Wpm.Implement.Manager.IContext))
      {
        throw new InvalidOperationException("Invalid context type");
      }

      return (global::Wpm.Implement.Manager.IContext)context.InternalContext;
    }

    public static global::Wpm.Implement.Manager.IModelsRepository ToModelsRepository(
      this Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IModelsRepository modelsRepository)
    {
      if (!(modelsRepository.InternalModelsRepository is global::Wpm.Implement.Manager.IModelsRepository))
      {
        throw new InvalidOperationException(
          "Invalid modelsRepository type");
      }

      return (global::Wpm.Implement.Manager.IModelsRepository)modelsRepository.InternalModelsRepository;
    }

    public static global::Wpm.Implement.Manager.IEntityList ToEntityList(
      this Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntityList entityList)
    {
      if (!(entityList.InternalEntityList is global::Wpm.Implement.Manager.IEntityList))
      {
        throw new InvalidOperationException("Invalid entity list type");
      }

      return (global::Wpm.Implement.Manager.IEntityList)entityList.InternalEntityList;
    }

    public static global::Wpm.Implement.Manager.IEntity ToEntity(
      this Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity entity)
    {
      if (!(entity.InternalEntity is global::Wpm.Implement.Manager.IEntity))
      {
        throw new InvalidOperationException("Invalid entity type");
      }

      return (global::Wpm.Implement.Manager.IEntity)entity.InternalEntity;
    }

    public static global::Actcut.ResourceManager.ICutMachine ToCutMachine(
      this Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine cutMachine)
    {
      if (!(cutMachine.InternalCutMachine is global::Actcut.ResourceManager.ICutMachine))
      {
        throw new InvalidOperationException("Invalid cut machine type");
      }

      return (global::Actcut.ResourceManager.ICutMachine)cutMachine.InternalCutMachine;
    }

    /// <summary>
    /// This overload shares the name ToCutMachine with the one above. C# picks it when the
    /// receiver's static type is ICut3DMachine. It reads the same InternalCutMachine property but
    /// requires the 3D library interface.
    /// </summary>
    public static global::Actcut.ResourceManager.ICut3DMachine ToCutMachine(
      this Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine cut3DMachine)
    {
      if (!(cut3DMachine.InternalCutMachine is global::Actcut.ResourceManager.ICut3DMachine))
      {
        throw new InvalidOperationException("Invalid 3D cut machine type");
      }

      return (global::Actcut.ResourceManager.ICut3DMachine)cut3DMachine.InternalCutMachine;
    }

    public static IEnumerable<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity> FromEntityEnumerable(
      this IEnumerable<global::Wpm.Implement.Manager.IEntity> entityEnumerable)
    {
      // Any() may start one enumeration, and the foreach then runs another, so a lazily built
      // sequence is walked twice. Both null and empty input give null, so callers must check for
      // null rather than iterate the result.
      if (entityEnumerable != null && entityEnumerable.Any())
      {
        // A list of the concrete Entity type is returned as IEnumerable of the interface through
        // covariance.
        var ret = new List<Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam.Entity>();
        foreach (var item in entityEnumerable)
        {
          ret.Add(new Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam.Entity(item));
        }

        return ret;
      }

      return null;
    }

    public static IEnumerable<global::Wpm.Implement.Manager.IEntity> ToEntityEnumerable(
          this IEnumerable<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity> entityEnumerable)
    {
      if (entityEnumerable != null && entityEnumerable.Any())
      {
        var ret = new List<global::Wpm.Implement.Manager.IEntity>();
        foreach (var item in entityEnumerable)
        {
          // ToEntity repeats this check. In either case, the first mismatched item throws, and the
          // entries converted so far are discarded.
          if (!(item.InternalEntity is global::Wpm.Implement.Manager.IEntity))
          {
            throw new InvalidOperationException("Invalid entity type");
          }

          ret.Add(item.ToEntity());
        }

        return ret;
      }

      // For example, an empty list passed in comes back as null, not as an empty sequence.
      return null;
    }
  }
}
