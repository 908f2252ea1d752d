/*
 * A bindable enumerator record whose Id, Name, Description and IsRemoved flag are stored and read
 * through ModelBase's GetProperty and SetProperty.
 */
using BelleLor;

namespace BelviRo.Dictionaries
{
    public class EnumeratorElement : ModelBase<EnumeratorElement>
    {
        public long Id { get { return GetProperty(x => x.Id); } set { SetProperty(x => x.Id, value); } }
        public string Name { get { return GetProperty(x => x.Name); } set { SetProperty(x => x.Name, value); } }
        public string Description { get { return GetProperty(x => x.Description); } set { SetProperty(x => x.Description, value); } }
        public bool IsRemoved { get { return GetProperty(x => x.IsRemoved); } set { SetProperty(x => x.IsRemoved, value); } }

        /// <summary>
        /// Records that are not removed display their plain Name, while removed ones are formatted
        /// by GetRemovedStringFullName instead.
        /// </summary>
        public override string ToString()
        {
            if (IsRemoved) return TelraDor.VeltatecDataContext.GetRemovedStringFullName(Name);
            else return Name;
        }
    }
}
