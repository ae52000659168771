// FormGestionAffaireManager: the fields and routines its pieces use and no piece declares (the main piece's field list
// has no slot of that type at their place), written from their callers.
using System;
using System.Collections.Generic;
using NormeLin.Base.Lock;
using NormeLin.Plm.Enums;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager
    {
        // Set by the drawing-rights check (a drawing without a name) and handed to the drawing and assembly copy dialogs.
        private bool cph;

        // The selected product's element (its name and part id), set when a product row becomes current.
        private Element cqb;

        // The guids of the current assembly and part, compared before their elements are set again.
        private ProjectGuid cqc;
        private ProjectGuid cqd;

        // The current part's PRS piece and planning id, compared with the ones of a newly selected part.
        private PartsOfPRS cqe;
        private int cqf;

        // The element of the form opened from a grid (its key goes to the managed form); Element.Null when none is open.
        private Element cqg;

        // The index of the current row of the grid being saved, to select it again after the reload.
        private int cqs;

        // The ids of the locks taken while rows were edited.
        private List<int> crb = new List<int>();

        // The grid code and title of the selection dialog opened from the phase tab.
        private string crv;
        private string crw;

        // The rights of the dimensioning, drafter, phase composer, project composer and send-to-production screens.
        private Function csc;
        private Function csd;
        private Function cse;
        private Function csf;
        private Function csg;

        // Cleared while the screen is first shown or a selection is restored and set afterwards; the level reload and the
        // phase preselection wait for them.
        private bool csk;
        private bool csl;

        // One-shot request flags of the selection panel and of the first tooling load.
        private bool ctp;
        private bool ctq;

        // Whether the company holds standard, treatment and painting toolings, and its assembly tooling id.
        private bool ctr;
        private bool cts;
        private bool ctt;
        private int ctu;

        // Locks taken by actions (ctv on "SJS" rows, ctx on the production plan's drawings), released when they end.
        private LockRequete ctv;
        private LockRequete ctx;
        private LockRequete ctz;

        // The project-status filter of the project grid (an SQL condition built from the chosen statuses).
        private string cty;

        // The types of three state fields the main piece declares (previewState, representationState, refreshState); no
        // piece reads or sets those fields, so the types hold nothing.
        private sealed class PreviewState { }
        private sealed class RepresentationState { }
        private sealed class RefreshState { }

        // The rights of the standard and national project functions that the action checker reads; no piece sets them.
        private Function standardFunction;
        private Function nationalFunction;

        // The action checker's test of a national project: no piece shows it.
        private bool IsNational()
        {
            throw new NotImplementedException("the national-project test of another version: no piece shows it");
        }
    }
}
