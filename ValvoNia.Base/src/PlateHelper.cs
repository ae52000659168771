using System;

namespace ValvoNia.Base
{
    public static class PlateHelper
    {
        /// <summary>
        /// Cet event doit être appelé avec le GUID de la pièces, le MEF Id de la ligne,
        /// le Ctr_Copie à l'intérieur du delegate passé en paramètres.
        /// Le delegate doit retourner le chemin d'accès complet au fichier EMF.
        /// </summary>
        public static event PlatePathEventHandler GetEmfPartPathEvent;

        /// <summary>
        /// Cet event doit être appelé avec le GUID de la pièces, le Filename et le Ctr_Copie 
        /// à l'intérieur du delegate passé en paramètres.
        /// Le delegate doit retourner le chemin d'accès complet au fichier EMF de la chute.
        /// </summary>
        public static event PlateOffcutPathEventHandler GetFirstValidEmfOffcutFilePathEvent;

        /// <summary>
        /// Cet event doit être appelé avec les ligne GUID_INDEX le MEF Id
        /// le Ctr_Copie à l'intérieur du delegate passé en paramètres.
        /// Le delegate doit retourner le chemin d'accès complet au fichier NEST.
        /// </summary>
        public static event PlatePathEventHandler GetEmfPlateNestingPathEvent;

        /// <summary>
        /// Each getter builds the args, lets the handler fill Path, and returns it; Path stays null
        /// if the handler does not set it.
        /// </summary>
        public static string GetEmfPartPath(string guid, int mefId = 0, int cpyId = 0)
        {
            PlatePathEventArgs args = new PlatePathEventArgs(guid, mefId, cpyId);
            OnGetEmfPartPath(args);
            return args.Path;
        }

        public static string GetFirstValidEmfOffcutFilePath(string guid, string filename, int cpyId = 0)
        {
            PlateOffcutPathEventArgs args = new PlateOffcutPathEventArgs(guid, filename, cpyId);
            OnFirstValidEmfOffcutFilePath(args);
            return args.Path;
        }

        public static string GetEmfPlateNestingPath(string guid, int mefId = 0, int cpyId = 0)
        {
            PlatePathEventArgs args = new PlatePathEventArgs(guid, mefId, cpyId);
            OnGetEmfPlateNestingPath(args);
            return args.Path;
        }

        private static void OnGetEmfPartPath(PlatePathEventArgs args)
        {
            // Calling without a subscribed handler throws InvalidOperationException, so the host
            // must subscribe before any path is requested.
            if (GetEmfPartPathEvent != null)
                GetEmfPartPathEvent(args);
            else
                throw new InvalidOperationException(); 
        }

        private static void OnFirstValidEmfOffcutFilePath(PlateOffcutPathEventArgs args)
        {
            if (GetFirstValidEmfOffcutFilePathEvent != null)
                GetFirstValidEmfOffcutFilePathEvent(args);
            else
                throw new InvalidOperationException();
        }

        private static void OnGetEmfPlateNestingPath(PlatePathEventArgs args)
        {
            if (GetEmfPlateNestingPathEvent != null)
                GetEmfPlateNestingPathEvent(args);
            else
                throw new InvalidOperationException();
        }
    }
}
