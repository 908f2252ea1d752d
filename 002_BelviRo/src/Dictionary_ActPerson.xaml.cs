using TelraDor;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace BelviRo
{
	/// <summary>
	/// Логика взаимодействия для Dictionary_ActPerson.xaml
	/// </summary>
	public partial class Dictionary_ActPerson : UserControl, BelleLor.IPSKWindow
	{
		#region Fields
		public Dictionary_ActPerson()
		{
			this.InitializeComponent();
		}
		VeltatecDataContext m_DataContext = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString);
		bool IsNew = false;
		/// <summary>
		/// If the setter found no row, the new object is queued for insert before submitting; an
		/// existing row is tracked already and only needs SubmitChanges.
		/// </summary>
		public void Apply()
		{
			if(IsNew)
				m_DataContext.T_ACT_PERSONs.InsertOnSubmit(m_Object);
			m_DataContext.SubmitChanges();
		}
		public bool IsReadySave
		{
			get { return BelleLor.Validator.IsValid(this); }
		}
		T_ACT_PERSON m_Object;
		public long ContentObject
		{
			get
			{
				// Returns 0 when nothing is loaded; a new unsaved object reports its default ID.
				return m_Object !=null? m_Object.ID:0;
			}
			set
			{
				IQueryable<T_ACT_PERSON> tICS = m_DataContext.T_ACT_PERSONs.Where(me=>me.ID == value);

				m_Object = tICS.FirstOrDefault();

				// A missing ID starts a blank entry instead of failing.
				if(m_Object == null)
				{
					m_Object = new TelraDor.T_ACT_PERSON();
					IsNew = true;
				}
				else
					IsNew = false;
				// Binds the form to the loaded or new object.
				this.DataContext = m_Object;
			}
		}
		#endregion
	}
}
