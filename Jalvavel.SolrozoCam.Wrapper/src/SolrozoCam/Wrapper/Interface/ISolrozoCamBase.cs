/*
 * Declares the members every wrapper service here shares on top of a name and disposal. These are
 * a unit converter, an encoder, error and message events, and creation of a list of custom fields
 * on a named entity table within a given IContext. The fixError flag is passed along with that
 * creation.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamBase : ISolrozoCamBaseCommon, IDisposable
{
	UnitConverter UnitConverter { get; }

	Encoder Encoder { get; }

	event Jalvavel.Solrozo.Base.Interfaces.Error SolrozoCamError;

	event Jalvavel.Solrozo.Base.Interfaces.SolrozoMessageEventHandler SolrozoCamMessage;

	bool CreateCustomFields(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, string entityTableName, List<ISolrozoCamCustomField> customFields, bool fixError);
}
