using System;
using System.Collections.Generic;
using ValvoNia.Single;

namespace ValvoNia.Base
{
  /// <summary>
  /// The CurrentUSer represents the current user of the SpRegle software.
  /// SpRegle is a multi-user software so this class keeps some informations about the
  /// current one logged onto the software.
  /// </summary>
  public static class CurrentUser
  {
    /// <summary>
    /// -1 marks that no user has been set yet. SetUserCourant replaces it.
    /// </summary>
    private static int _id = -1;
    private static string _name;
    private static string _login;
    private static int _startupModule;
    private static bool _isUserMultiCompany = false;
    /// <summary>
    /// The functions the current user may use. Every search below reads this list, and any match
    /// returns the first hit in list order.
    /// </summary>
    private static List<Function> _fonctions = new List<Function>();
    private static bool _isAdministrator = false;

    #region Les propriétés de l'utilisateur courant

    /// <summary>
    /// Obtenir l'identifiant de l'utilisateur courant.
    /// </summary>
    public static int ID
    {
      get => _id;
      // The id's setter is internal, so only this assembly can change the identity (the users screen of
      // Jalvavel.Forms.Base, 112, sets the name, login and multi-company flag of the current user it edits). All the
      // state is static and shared by the whole process.
      internal set => _id = value;
    }

    /// <summary>
    /// Obtenir le nom de l'utilisateur courant.
    /// </summary>
    public static string Name
    {
      get => _name;
      set => _name = value;
    }

    /// <summary>
    /// Obtenir le login de l'utilisateur courant.
    /// </summary>
    public static string Login
    {
      get => _login;
      set => _login = value;
    }

		/// <summary>
    /// Obtenir l'identifiant du module de démarrage de l'utilisateur courant.
    /// </summary>
    public static int StartupModule
    {
      get => _startupModule;
      internal set => _startupModule = value;
    }

    /// <summary>
    /// Si l'utilisateur est configuré en multi société.
    /// </summary>
    public static bool IsUserMultiCompany
    {
      get => _isUserMultiCompany;
      set => _isUserMultiCompany = value;
    }

    /// <summary>
    /// Si l'utilisateur courant est un administateur
    /// </summary>
    public static bool IsAdministrator
    {
      get => _isAdministrator;
      internal set => _isAdministrator = value;
    }

    /// <summary>
    /// Vérifier si l'utilisateur courant est un utilisateur interne de l'éditeur.
    /// </summary>
    public static bool IsUserSelbeRel
    {
      get
      {
        // The decision is delegated entirely to Tools.IsUserSelbeRel, using the current login,
        // which can still be null.
        return ValvoNia.Single.Tools.IsUserSelbeRel(_login);
      }
    }

    #endregion

    #region Initialisation de l'utilisateur
    /// <summary>
    /// Définir l'utilisateur courrant.
    /// </summary>
    /// <param name="id">Identifiant de l'utilisateur</param>
    /// <param name="name">Nom de l'utilisateur</param>
    /// <param name="log">Login de l'utilisateur</param>
    /// <param name="isMultiCpy">Si l'utilisateur est multi-société</param>
    public static void SetUserCourant(int id, string name, string log, bool isMultiCpy)
    {
      // Only the id, name, login and multi-company flag are replaced here. StartupModule,
      // IsAdministrator and the function list keep their previous values.
      _id = id;
      _name = name;
      _login = log;
      _isUserMultiCompany = isMultiCpy;
    }
    #endregion

    #region SearchFunction
    /// <summary>
    /// Rechercher la fonction sur son attribut type.
    /// </summary>
    /// <param name="functionType">Fonction a rechercher.</param>
    /// <returns>la fonction ou null.</returns>
    public static Function GetFunctionByType(Type functionType)
    {
      // A null type never matches and gives null.
      if (functionType != null)
        foreach (Function function in _fonctions)
          if (function.TypeFunction == functionType)
            return function;
      return null;
    }

    /// <summary>
    /// Rechercher la fonction sur son attribut nom.
    /// </summary>
    /// <param name="name">Nom de la fonction a rechercher.</param>
    /// <returns>la fonction ou null.</returns>
    public static Function GetFunctionByName(string name)
    {
      if (name != null)
      {
        // The comparison ignores surrounding spaces and case. For example, " edit " matches
        // "EDIT".
        name = name.Trim().ToUpperInvariant();
        foreach (Function function in _fonctions)
          if (function.Name.Trim().ToUpperInvariant() == name)
            return function;
      }

      return null;
    }

    /// <summary>
    /// Rechercher la fonction sur son attribut nom complet (FullName).
    /// </summary>
    /// <param name="fullName">Nom complet de la fonction a rechercher.</param>
    /// <returns>la fonction ou null.</returns>
    public static Function GetFunctionByFullName(string fullName)
    {
      if (fullName != null)
        foreach (Function function in _fonctions)
          if (function.TypeFunction?.FullName == fullName)
            return function;

      return null;
    }

    /// <summary>
    /// Rechercher la fonction sur son attribut type et ses paramètres.
    /// </summary>
    /// <param name="functionType">Fonction a rechercher.</param>
    /// <param name="parameters">Paramètres.</param>
    /// <returns>la fonction ou null.</returns>
    public static Function GetFunctionByTypeAndParameters(Type functionType, object[] parameters)
    {
      if (functionType != null)
        foreach (Function function in _fonctions)
          if (function.TypeFunction == functionType)
          {
            // A null parameter array matches only a function whose Parameter is also null. It does
            // not match an empty array.
            if (parameters == null)
            {
              if (function.Parameter == null) return function;
            }
            else if (function.Parameter != null)
            {
              // Arrays of different lengths never match, which also keeps the index loop within
              // bounds for both arrays.
              if (function.Parameter.Length == parameters.Length)
              {
                bool parametersEqual = true;
                for (int i = 0; i < function.Parameter.Length; i++)
                {
                  // object.Equals compares element by element, so boxed values such as 5 and 5 are
                  // equal even though they are distinct objects.
                  if (!object.Equals(function.Parameter[i], parameters[i]))
                  {
                    parametersEqual = false;
                    break;
                  }
                }

                if (parametersEqual)
							    return function;
              }
            }
          }
      return null;
    }

    /// <summary>
    /// Search the function by type and id company.
    /// </summary>
    /// <param name="functionType">The function type.</param>
    /// <param name="idCompany">The id company.</param>
    /// <returns>A function or null</returns>
    public static Function GetFunctionByTypeForCompany(Type functionType, int idCompany)
    {
      if (functionType != null)
        foreach (Function function in _fonctions)
          if (function.TypeFunction == functionType && function.iCompanyId == idCompany)
            return function;

      return null;
    }

    /// <summary>
    /// Rechercher la fonction sur son type.
    /// </summary>
    /// <param name="functionType">Type de la fonction a rechercher.</param>
    /// <returns>Liste de fonctions ou null.</returns>
    public static List<Function> GetFunctionListByType(Type functionType)
    {
      // Always returns a list, which is empty when nothing matches and is never null. A null type
      // collects the functions whose TypeFunction is null.
      List<Function> functions = new List<Function>();
      foreach (Function function in _fonctions)
        if (function.TypeFunction == functionType)
          functions.Add(function);

      return functions;
    }

    /// <summary>
    /// Verify if the user has the right to use the function.
    /// </summary>
    /// <param name="functionType">The function type.</param>
    /// <returns>true or false.</returns>
    public static bool HasRightsOnType(Type functionType)
    {
      // Having any function of this type grants the right, whatever its company or parameters.
      return GetFunctionByType(functionType) != null;
    }

    /// <summary>
    /// Gets the list of user functions
    /// </summary>
    internal static List<Function> BradavanUserFunction => _fonctions;

		#endregion
	}
}
