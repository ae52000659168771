/*
 * Base for repositories, exposing a lazily created configuration property that subclasses can set.
 */
using Jalvavel.Logic.Configuration;
using System;

namespace Jalvavel.Logic.Repositories
{
    public abstract class RepositoryBase
    {
        protected Lazy<SolveVanConfiguration> SpConfiguration { get; set; }
    }
}
