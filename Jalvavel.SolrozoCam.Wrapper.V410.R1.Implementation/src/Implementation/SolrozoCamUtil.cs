/*
 * Exposes the wrapper's version and a model name that is resolved only when needed. Reading
 * ModelName while the stored value is null or empty fetches the name from SolrozoPathHelper and
 * caches it. Setting it to empty makes the next read fetch it again.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using System;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
  public class SolrozoCamUtil : SolrozoCamBase, ISolrozoCamUtil
  {
    #region Properties
    private string model = "";
    public System.Version Version => SolrozoVersion.SolrozoVersioning.Version;

    public string ModelName
    {
      get
      {
        if (string.IsNullOrEmpty(model))
        {
          model = SolrozoPathHelper.GetSolrozoModelName();
        }
        return model;
      }
      set => model = value;
    }
    #endregion

    #region Constructors

    public SolrozoCamUtil()
    {
    }

    /// <summary>
    /// A call written as new SolrozoCamUtil() binds to the parameterless constructor, not to this
    /// one with its default argument.
    /// </summary>
    public SolrozoCamUtil(string modelName = "")
    {
      model = modelName;
    }
    #endregion
  }

}
