/*
 * Wraps a Tekla Profile so its ProfileString can be read and set through the QuavoRio TProfile
 * API. The parameterless constructor creates a new Tekla Profile after base() runs. Without a
 * wrapped object the string reads as empty and writes are ignored.
 */
namespace QuavoRio.V2025.Model
{

    [System.Serializable]
    public class TProfile : global::QuavoRio.Api.Model.TProfile
    {

        public override string ProfileString
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.Profile)this.obj).ProfileString : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.Profile)this.obj).ProfileString = value;
            }
        }

        public TProfile()
          : base()
        {
            this.obj = (object)new global::Tekla.Structures.Model.Profile();
        }

        public TProfile(object obj)
          : base(obj)
        {
        }
    }
}
