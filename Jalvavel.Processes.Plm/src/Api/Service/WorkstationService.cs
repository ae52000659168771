/*
 * Wraps WorkstationReader in four operations: fetching one workstation by id, listing selectable
 * workstations, listing a company's in-handling workstations, and loading authorisations onto a
 * given workstation. Each method fills a new WorkstationReaderArgs, runs a reader that the using
 * block disposes, and returns null when the reader yields no result.
 */
using System;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Workstation;

namespace Jalvavel.Processes.Plm.Api.Service
{
    using Workstation = Jalvavel.Processes.Api.Model.Workstation;

    public class WorkstationService
    {
        public Workstation GetWorkstation(int wsId)
        {
            // The id must be positive, so zero or a negative id throws before any reader is
            // created.
            if (wsId <= 0)
                throw new ArgumentOutOfRangeException(nameof(wsId));

            Workstation res = null;
            using (var reader = new WorkstationReader())
            {
                var args = new WorkstationReaderArgs();
                args.WsId = wsId;
                
                WorkstationReaderResult result = reader.Run(args);

                if (result != null)
                {
                    res = result.GetFirst();
                }
            }

            return res;
        }
        
        /// <summary>
        /// No argument is checked here. The -1 defaults for empId and cpyId are copied into the
        /// args as they are, and so are the four flags that ask for extra data.
        /// </summary>
        public WorkstationList GetSelectableWorkstationList(int empId = -1, int cpyId = -1, bool withImage = false,bool withAuthorisations = false,bool withLastActivity = false,bool withFbkLastIds = false)
        {
            WorkstationList res = null;
            using (var reader = new WorkstationReader())
            {
                var args = new WorkstationReaderArgs();
                args.EmpId = empId;
                args.CpyId = cpyId;
                args.WithImage = withImage;
                args.WithAuthorisations = withAuthorisations; 
                args.WithLastActivity = withLastActivity;               
                args.WithFeedbackLastIds = withFbkLastIds;               
      
                WorkstationReaderResult result = reader.Run(args);

                if (result != null)
                {
                    res = result.Workstations;
                }
            }

            return res;
        }
        
        public WorkstationList GetWorkstationsInHandlingList(int cpyId,bool withImage = false)
        {
            // Unlike GetSelectableWorkstationList, which defaults cpyId to -1, this method
            // requires a positive company id.
            if (cpyId <= 0)
                throw new ArgumentOutOfRangeException(nameof(cpyId));
            
            WorkstationList res = null;
            using (var reader = new WorkstationReader())
            {
                var args = new WorkstationReaderArgs();
                args.CpyId = cpyId;
                args.WithImage = withImage;
                // InHandling is the setting that sets this query apart. EmpId is not set and keeps
                // its default in the args.
                args.InHandling = true;
      
                WorkstationReaderResult result = reader.Run(args);

                if (result != null)
                {
                    res = result.Workstations;
                }
            }

            return res;
        }

        public void LoadAuthorisations(Workstation worksation,int empId)
        {
            if (worksation == null)
                throw new ArgumentNullException(nameof(worksation));

            if (empId <= 0)
                throw new ArgumentOutOfRangeException(nameof(empId));
            
            // Nothing is returned and the result of Run is discarded, so the caller sees only what
            // the reader does to the workstation passed in the args. Last activity is also
            // requested, along with the authorisations.
            using (var reader = new WorkstationReader())
            {
                var args = new WorkstationReaderArgs();
                args.Workstation = worksation;
                args.WithAuthorisations = true;
                args.WithLastActivity = true;
                args.EmpId = empId;
                
                reader.Run(args);

            }
        }
    }
}
