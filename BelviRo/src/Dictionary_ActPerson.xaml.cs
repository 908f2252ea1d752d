using TelraDor;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace BelviRo
{
	/// <summary>
	/// Логика взаимодействия для Dictionary_ActPerson.xaml: карточка физического лица; ShowDialog
	/// открывает карточку участника любого типа.
	/// </summary>
	public partial class Dictionary_ActPers : UserControl, BelleLor.IPSKWindow
	{
		#region Fields
		public Dictionary_ActPers()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Opens the card of the participant with this id: the legal-entity card for a legal
		/// entity, this card for an individual. An id with no row starts a new participant,
		/// a legal entity when isLegal is set. On OK id holds the saved participant's id.
		/// </summary>
		public static bool ShowDialog(ref long id, bool isLegal = false)
		{
			long personId = id;
			using (VeltatecDataContext dc = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString))
			{
				bool? personType = dc.T_ACT_PERSONs.Where(x => x.ID == personId).Select(x => (bool?)x.PERSON_TYPE).FirstOrDefault();
				if (personType.HasValue)
					isLegal = personType.Value;
			}

			BelleLor.WELVOLORWindow window = new BelleLor.WELVOLORWindow();
			window.Title = isLegal ? "Юридическое лицо" : "Физическое лицо";
			window.SizeToContent = SizeToContent.WidthAndHeight;
			window.buttonApply.Visibility = Visibility.Collapsed;
			BelleLor.IPSKWindow ctrl;
			if (isLegal)
			{
				Dictionary_ActLegal legal = new Dictionary_ActLegal();
				// A double click on a duplicate warning switches the card to the participant found.
				legal.NeedChangeDataContext += x => legal.ContentObject = x;
				ctrl = legal;
			}
			else
				ctrl = new Dictionary_ActPers();
			window.ContentGrid.Child = (UIElement)ctrl;
			ctrl.ContentObject = id;

			if (window.ShowDialog() != true)
				return false;
			id = ctrl.ContentObject;
			return true;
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
