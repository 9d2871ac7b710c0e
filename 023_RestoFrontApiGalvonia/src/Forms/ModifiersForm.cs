namespace Resto.Front.Api.Galvonia.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using global::GALVONIA.WelraNor.Hermes.Data;
    using global::GALVONIA.WelraNor.Hermes.Forms;
    using global::GALVONIA.WelraNor.Hermes;

    using Wintellect.PowerCollections;

    using Resto.Front.Api.Data.Assortment;
    using Resto.Front.Api.Data.Orders;
    using Resto.Front.Api.Galvonia.Helpers;
    using Resto.Front.Api.Galvonia.Resources;

    /// <summary>
    /// Представляет форму для работы с модификаторами.
    /// </summary>
    internal sealed class ModifiersForm : BaseForm
    {
        /// <summary>
        /// Перманентные модификаторы. Всегда добавляются к заказанной позиции.
        /// </summary>
        private readonly MultiDictionary<Guid, ModifierWrapper> PermanentModifiers = new MultiDictionary<Guid, ModifierWrapper>(false);

        /// <summary>
        /// Список всех доступных модификаторов.
        /// </summary>
        private readonly MultiDictionary<Guid, ModifierWrapper> AllModifiers = new MultiDictionary<Guid, ModifierWrapper>(false);
    
        /// <summary>
        /// Список id-ков категорий.
        /// </summary>
        private readonly IList<Guid> AllGuids = new List<Guid>();

        /// <summary>
        /// Текущий индекс категории.
        /// </summary>
        private int currentIndex;

        /// <summary>
        /// Было ли закрытие формы успешным?
        /// </summary>
        private bool isOk;

        /// <summary>
        /// Получает или задает позицию заказа.
        /// </summary>
        /// <value>Позиция заказа.</value>
        public IOrderProductItem OrderItemProduct { get; private set; }

        /// <summary>
        /// Панель управления формой.
        /// </summary>
        private global::GALVONIA.WelraNor.Hermes.Forms.Panel pnlControl;

        /// <summary>
        /// Кнопка отмены.
        /// </summary>
        private global::GALVONIA.WelraNor.Hermes.Forms.Button btnCancel;

        /// <summary>
        /// Кнопка выбора ассортимента.
        /// </summary>
        private ToggleButton btnMenu;

        /// <summary>
        /// Кнопка выбора количества блюд для заказа.
        /// </summary>
        private ToggleButton btnAmount;

        /// <summary>
        /// Кнопка подтверждения.
        /// </summary>
        private global::GALVONIA.WelraNor.Hermes.Forms.Button btnOK;

        /// <summary>
        /// Панель категорий модификаторов.
        /// </summary>
        private global::GALVONIA.WelraNor.Hermes.Forms.Panel pnlModifier;

        /// <summary>
        /// Кнопка, переводящая на форму слева.
        /// </summary>
        private global::GALVONIA.WelraNor.Hermes.Forms.Button btnLeft;

        /// <summary>
        /// Кнопка, переводящая на форму справа.
        /// </summary>
        private global::GALVONIA.WelraNor.Hermes.Forms.Button btnRight;

        /// <summary>
        /// Кнопка, переводящая на категрию модификаторов слева.
        /// </summary>
        private global::GALVONIA.WelraNor.Hermes.Forms.Button btnLeftMofifier;

        /// <summary>
        /// Кнопка, переводящая на категрию модификаторов справа.
        /// </summary>
        private global::GALVONIA.WelraNor.Hermes.Forms.Button btnRightModifier;

        /// <summary>
        /// Список модификаторов.
        /// </summary>
        private List lstModifiers;

        /// <summary>
        /// Метка с названием формы.
        /// </summary>
        private Label lblHeader;

        /// <summary>
        /// Создаёт нового экземпляра класса <see cref="ModifiersForm"></see>
        /// </summary>
        /// <param name="device">Внешнее устройство.</param>
        public ModifiersForm(IHermesDevice device)
            : base(device)
        {
        }

        /// <inheritdoc />
        protected override void OnLoad()
        {
            base.OnLoad();
            this.btnCancel.Click += this.CancelClick;
            this.btnOK.Click += this.OkClick;
            this.btnRight.Click += this.RightTabClick;
            this.btnRightModifier.Click += this.RightModifierClick;
            this.btnLeft.Click += this.LeftTabClick;
            this.btnLeftMofifier.Click += this.LeftModifierClick;
            this.lstModifiers.CellRegionClick += this.CellRegionEvent;
            this.lstModifiers.CellButtonClick += this.CellButtonClick;
            this.lstModifiers.CellGesture += this.CellGesture;
            this.lstModifiers.CellRegionGesture += this.CellRegionGesture;
        }

        /// <summary>
        /// Обработчик события, выполняющегося при определённом жесте касания для определённой ячейки некоторого региона.
        /// </summary>
        /// <param name="sender">Источник событие.</param>
        /// <param name="e">Аргументы события.</param>
        private void CellRegionGesture(object sender, ListCellRegionGestureEventArgs e)
        {
            ProcessModifiersTouch(e.Item, e.CellIndex, e.Gesture.Type);
        }

        /// <summary>
        /// Обработчик события, выполняющегося при определённом жесте касания для определённой ячейки.
        /// </summary>
        /// <param name="sender">Источник событие.</param>
        /// <param name="e">Аргументы события.</param>
        private void CellGesture(object sender, ListCellGestureEventArgs e)
        {
            ProcessModifiersTouch(e.Item, e.CellIndex, e.Gesture.Type);
        }

        /// <summary>
        /// Обработчик события, выполняющегося при нажатии определённой ячейки.
        /// </summary>
        /// <param name="sender">Источник событие.</param>
        /// <param name="e">Аргументы события.</param>
        private void CellButtonClick(object sender, ListCellButtonClickEventArgs e)
        {
            ProcessModifiersTouch(e.Item, e.CellIndex, GestureType.Tap);
        }

        /// <summary>
        /// Обработчик события касания для определённого региона некоторой ячейки.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Параметры события.</param>
        private void CellRegionEvent(object sender, ListCellRegionClickEventArgs e)
        {
            ProcessModifiersTouch(e.Item, e.CellIndex, GestureType.Tap);
        }

        /// <summary>
        /// Виндроует форму с нужными параметрами.
        /// </summary>
        /// <param name="anchorLocation">Координата Y начала формы.</param>
        /// <param name="permanentMods">Перманентные модификаторы. Всегда добавляются к позиции заказа.</param>
        /// <param name="modifiers">Список всех доступных модификаторов.</param>
        /// <param name="guids">Список id-ков категорий.</param>
        /// <param name="orderItemProduct">Позиция заказа.</param>
        public void Show(Point anchorLocation, MultiDictionary<Guid, ModifierWrapper> permanentMods, MultiDictionary<Guid, ModifierWrapper> modifiers, IEnumerable<Guid> guids, IOrderProductItem orderItemProduct)
        {
            CollectionsHelper.Set(PermanentModifiers, permanentMods);
            CollectionsHelper.Set(AllModifiers, modifiers);
            CollectionsHelper.Set(AllGuids, guids);
            this.isOk = false;
            this.currentIndex = 0;
            OrderItemProduct = orderItemProduct;
            if (!AllModifiers.Any())
            {
                // Обходим случай, когда все модификаторы перманентные (их видно на кухне).
                if (permanentMods.Any())
                {
                    this.Show();
                    this.isOk = true;
                    this.Hide();
                }

                return;
            }

            SetFormHieght(anchorLocation);
            this.Show();
            UpdatePage();
        }

        /// <summary>
        /// Предпринимает показ следующей категории модификаторов
        /// или осущесвтляет добавление выбранных модификаторов к блюду.
        /// </summary>
        private void ShowNextPage()
        {
            this.currentIndex++;
            if (this.currentIndex >= AllModifiers.Keys.Count)
            {
                this.isOk = true;
                this.Hide();
                return;
            }

            this.UpdatePage();
        }

        /// <summary>
        /// Устаналивает высоту формы, исходя из его координаты по оси Y,
        /// а также максимального количества моделей среди всех категорий модификаторов.
        /// Явлется решением задачи обходить панель состояния.
        /// </summary>
        /// <param name="anchorLocation">Координата Y начала формы.</param>
        private void SetFormHieght(Point anchorLocation)
        {
            var containsMultiLabels = this.AllModifiers.Keys.Count > 1;
            var itemHeigth = (this.AllModifiers.Select(k => k.Value.Count)).DefaultIfEmpty(0).Max() * 40;

            if (this.AllModifiers.Keys.Count > 1)
                itemHeigth += 40;

            const int ScreenHeigth = 408;
            var newTopLocation = ScreenHeigth - itemHeigth;
            this.Top = newTopLocation < 0 ? 0 : newTopLocation > anchorLocation.Y ? anchorLocation.Y : newTopLocation;
            this.Height = 480 - this.Top;
            this.lstModifiers.Top = containsMultiLabels ? 62 : 22;
            this.lstModifiers.Height = containsMultiLabels ? ScreenHeigth - this.Top - 40 : ScreenHeigth - this.Top;
            this.pnlControl.Top = 431 - this.Top;
        }

        /// <summary>
        /// Обновляет формы, заполняя ее соотвутствующими модификаторами из категории, на которую указывает текущий индекс.
        /// </summary>
        private void UpdatePage()
        {
            // очищаем предыдущие значения
            this.lstModifiers.Group.Clear();

            // Заполняем данные
            var modifierList = (IDictionary<Guid, RecordSet>)HermesDeviceExtentions.GetDeviceData(Device)["braratroManyModifierList"];
            this.lstModifiers.Group.Append(modifierList[this.AllGuids[this.currentIndex]]);

            // Отрисовываем список и получаем отсутсвующие модификаторы данной категории
            var absentItemso = new List<ListItem>();
            foreach (var item in this.lstModifiers.Group)
            {
                var productId = ((Tag<IProduct>)item.Tag).Value.Id;
                var mod = this.CurrentModifier.FirstOrDefault(m => m.Product.Id.Equals(productId));
                if (mod is null)
                {
                    absentItemso.Add(item);
                    continue;
                }

                item.Cells[0].Value = mod.Amount.ToString();
            }

            this.Device.Transmit();

            // Скрываем отсутсвующие модификаторы
            CollectionsHelper.Remove(this.lstModifiers.Group, absentItemso);
            
            // Обновляем шаблоны элементов списка
            UpdateTemplates();

            // Обновляем кнопка на форме
            UpdateButtons();
        }

        /// <summary>
        /// Обновляет состояние кнопки подтвержения на форме.
        /// </summary>
        private void UpdateOkButton()
        {
            btnOK.Enabled = this.CurrentModifier.First().MinimumGroupAmount <= this.CurrentModifier.Sum(v => v.Amount);
            if (this.currentIndex + 1 == this.AllModifiers.Keys.Count)
            {
                this.btnOK.Enabled &= this.AllRequiredModsSelected();
            }
        }

        /// <summary>
        /// Проверяет количество модификаторов в каждой группе модификаторов заказанного блюда.
        /// </summary>
        /// <returns><c>true</c> Если все модификаторы добавлены, иначе<c>false</c>. </returns>
        private bool AllRequiredModsSelected()
        {
            return this.AllModifiers.Keys.All(k => this.AllModifiers[k].First().MinimumGroupAmount <= this.AllModifiers[k].Sum(v => v.Amount));
        }

        /// <summary>
        /// Получает текущее блюдо, указанное в перечиле тэгов формы.
        /// </summary>
        /// <value>Текущее блюдо.</value>
        private IProduct CurrentProduct
        {
            get { return (IProduct)this.Tag; }
        }

        /// <summary>
        /// Получает обработанные (выбранные пользователем) модификаторы.
        /// </summary>
        /// <value>Список обработанных модификаторов.</value>
        public IList<ModifierWrapper> SelectedItems
        {
            get
            {
                if (this.currentIndex < this.AllModifiers.Keys.Count || !this.isOk)
                {
                    return null;
                }

                return this.AllModifiers.SelectMany(p => p.Value.Where(v => v.Amount > 0).Select(v => v))
                                        .Concat(this.PermanentModifiers.SelectMany(p => p.Value.Where(v => v.Amount > 0).Select(v => v))).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Увеличивает количество определённого модификатора.
        /// </summary>
        /// <param name="listItem">Элемент списка.</param>
        private void IncreaseAmount(ListItem listItem)
        {
            var productTag = (Tag<IProduct>)listItem.Tag;
            var item = this.CurrentModifier.FirstOrDefault(i => i.Product.Id == productTag.Value.Id);
            if (item == null)
            {
                return;
            }

            var maxAmount = this.CurrentModifierAmount;
            if (maxAmount >= item.MaximumGroupAmount)
            {
                return;
            }

            if (item.Amount >= item.MaximumAmount)
            {
                return;
            }

            item.Amount++;
            listItem.Cells[0].Value = item.Amount.ToString();
            this.UpdateTemplates();
            this.UpdateOkButton();
        }

        /// <summary>
        /// Уменьшает количество определённого модификатора.
        /// </summary>
        /// <param name="listItem">Элемент списка.</param>
        private void DecreaseAmount(ListItem listItem)
        {
            var productTag = (Tag<IProduct>)listItem.Tag;
            var item = this.CurrentModifier.FirstOrDefault(i => i.Product.Id == productTag.Value.Id);
            if (item == null)
            {
                return;
            }

            if (item.Amount <= item.MinimumAmount)
            {
                return;
            }

            item.Amount--;
            listItem.Cells[0].Value = item.Amount.ToString();
            this.UpdateTemplates();
            this.UpdateOkButton();
        }

        /// <summary>
        /// Обновляет шаблоны (свояства виджетов) всех элементов списка модификаторов.
        /// </summary>
        private void UpdateTemplates()
        {
            foreach (ListItem listItem in this.lstModifiers.Group)
            {
                listItem.TemplateName = CalculateTemplate(listItem);
            }
        }

        /// <summary>
        /// Вычисляет шаблon определённого элемента списка исходя из количества выбранных модификаторов для заказанного блюда.
        /// </summary>
        /// <param name="listItem">Элемент списка.</param>
        /// <returns>Имя шаблона элемента списка.</returns>
        private string CalculateTemplate(ListItem listItem)
        {
            var productId = ((Tag<IProduct>)listItem.Tag).Value.Id;
            var item = this.CurrentModifier.FirstOrDefault(m => m.Product.Id.Equals(productId));
            if (item == null || item.Product == null)
            {
                return "Disabled";
            }

            if (item.Amount < item.MaximumAmount && this.CurrentModifierAmount < item.MaximumGroupAmount)
            {
                return "Default";
            }

            return "Disabled";
        }

        /// <summary>
        /// Обрабатывает касания всх кнопок определённого элемента списка.
        /// </summary>
        /// <param name="listItem">Элемент списка.</param>
        /// <param name="cellIndex">Номер ячейки, по которой был совершён жест.</param>
        /// <param name="type">Тип жеста.</param>
        private void ProcessModifiersTouch(ListItem listItem, int cellIndex, GestureType type)
        {
            if (!this.Visible)
            {
                return;
            }

            if (cellIndex == 1 && this.CurrentModifierAmount > 0)
            {
                this.DecreaseAmount(listItem);
                return;
            }

            if (cellIndex == 3)
            {
                this.IncreaseAmount(listItem);
                return;
            }

            switch (cellIndex)
            {
                case 0:
                case 2:
                    switch (type)
                    {
                        case GestureType.RightSwipe:
                        case GestureType.Tap:
                            this.IncreaseAmount(listItem);
                            return;
                        case GestureType.LeftSwipe:
                            this.DecreaseAmount(listItem);
                            return;
                    }

                    break;
            }
        }

        /// <summary>
        /// Получает текущий модификатор по текущему индексу.
        /// </summary>
        /// <value>Модификаор.</value>
        private IEnumerable<ModifierWrapper> CurrentModifier
        {
            get
            {
                return this.AllModifiers[this.AllGuids[this.currentIndex]];
            }
        }

        /// <summary>
        /// Получает количество модификаторов, выбранных пользователем.
        /// </summary>
        /// <value>Количество модификаторов.</value>
        private int CurrentModifierAmount
        {
            get { return this.CurrentModifier.Sum(v => v.Amount); }
        }

        /// <summary>
        /// Обработчик события нажатия кнопки назад.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Параметры события.</param>
        private void CancelClick(object sender, EventArgs e)
        {
            PluginContext.Log.LogExt("[action] [{0}] Cancel.",  this.Device.SerialNumber);
            isOk = false;
            Hide();
        }

        /// <summary>
        /// Обработчик события ок форму.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Параметры события.</param>
        private void OkClick(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }

            ShowNextPage();
        }

        /// <summary>
        /// Обновляет состояние кнопок на форме.
        /// </summary>
        private void UpdateButtons()
        {
            UpdateOkButton();

            var hasMultiModifierCategories = AllModifiers.Keys.Count > 1;

            pnlModifier.Visible = hasMultiModifierCategories;
            if (!hasMultiModifierCategories)
                return;

            var currentProductGroup = CurrentModifier.First().ProductGroup;
            var currentModifierName = currentProductGroup != null ? currentProductGroup.Name : CurrentProduct.GetShortName();

            if (this.currentIndex + 1 < this.AllModifiers.Keys.Count)
            {
                var nextProductGroup = AllModifiers[AllGuids[this.currentIndex + 1]].First().ProductGroup;
                var nextModifierName = nextProductGroup != null ? nextProductGroup.Name : CurrentProduct.GetShortName();

                this.btnLeftMofifier.Text = currentModifierName.SplitStringWithTrimmingSize(10, 2, Environment.NewLine);
                this.btnRightModifier.Text = nextModifierName.SplitStringWithTrimmingSize(10, 2, Environment.NewLine);
                this.btnLeftMofifier.Style = "Flat";
                this.btnRightModifier.Style = "SplitScreenBar_Default_2";
            }
            else
            {
                var prevProductGroup = AllModifiers[AllGuids[this.currentIndex - 1]].First().ProductGroup;
                var prevModifierName = prevProductGroup != null ? prevProductGroup.Name : string.Empty;

                this.btnLeftMofifier.Text = prevModifierName.SplitStringWithTrimmingSize(10, 2, Environment.NewLine);
                this.btnRightModifier.Text = currentModifierName.SplitStringWithTrimmingSize(10, 2, Environment.NewLine);
                this.btnLeftMofifier.Style = "SplitScreenBar_Default_2";
                this.btnRightModifier.Style = "Flat";
            }

            this.btnLeft.Enabled = this.currentIndex > 0;
            this.btnRight.Enabled = this.currentIndex < this.AllModifiers.Keys.Count - 1;
        }

        /// <summary>
        /// Переходит на следующую форму.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Параметры события.</param>
        private void RightTabClick(object sender, EventArgs e)
        {
            SetRightTab();
        }

        /// <summary>
        /// Устанавливает новый модификатор, основываясь на позиции следующей формы.
        /// </summary>
        private void SetRightTab()
        {
            if (this.currentIndex < this.AllModifiers.Keys.Count - 1)
            {
                this.currentIndex++;
                this.UpdatePage();
            }
        }

        /// <summary>
        /// Переходит на предыдущую форму. 
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Параметры события.</param>
        private void LeftTabClick(object sender, EventArgs e)
        {
            SetLeftTab();
        }

        /// <summary>
        /// Устанавливает новый модификатор, основываясь на позиции предыдущей формы.
        /// </summary>
        private void SetLeftTab()
        {
            if (this.currentIndex > 0)
            {
                this.currentIndex--;
                this.UpdatePage();
            }
        }

        /// <summary>
        /// Переходит на категорию модификаторов, следующую за текущей.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Параметры события.</param>
        private void RightModifierClick(object sender, EventArgs e)
        {
            SetRightTab();
        }

        /// <summary>
        /// Переходит на категорию модификаторов, предшествующую текущей.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Параметры события.</param>
        private void LeftModifierClick(object sender, EventArgs e)
        {
            SetLeftTab();
        }

        /// <inheritdoc />
        public override void Localize()
        {
            this.lblHeader.Text = GalvoniaResources.ModifiersFormLblHeader;
        }

        /// <inheritdoc />
        protected override string GetResourceFormName()
        {
            return "ModifiersForm";
        }
    }
}
