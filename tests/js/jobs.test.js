// One test per job of the client script, through the markup's own handlers.
'use strict';
const test = require('node:test');
const assert = require('node:assert');
const { load, wait } = require('./page');

const classOf = (el) => el.className;

test('draws Rows x Columns months with titles, day names and day classes', () => {
	const p = load({
		Rows: 2, DateFirstMonth: [2024, 3, 1], FirstDayOfWeek: 1, SelectedDate: [2024, 3, 20],
		SpecialDates: [{ date: [2024, 3, 8], tip: 'Fair' }], Handlers: { onClientDateMouseOver: 'function(c,d){window.over=d.getDate();}' }
	});
	assert.strictEqual(p.$('_C1Container').style.display, 'block');
	assert.strictEqual(p.$('_C1Container').style.width, '355px', 'MonthWidth x Columns + MonthMarginWidth');
	assert.deepStrictEqual(p.titles(), ['March 2024', 'April 2024', 'May 2024', 'June 2024']);
	const march = p.document.querySelector('table.calendarMonthDefault');
	assert.deepStrictEqual(Array.from(march.rows[1].cells).map((c) => c.textContent), ['Mo', 'Tu', 'We', 'Th', 'Fr', 'Sa', 'Su']);
	// 1 March 2024 is a Friday: four February days come first, disabled
	assert.deepStrictEqual(Array.from(march.rows[2].cells).map((c) => c.textContent), ['26', '27', '28', '29', '1', '2', '3']);
	assert.strictEqual(classOf(march.rows[2].cells[0]), 'calendarDayDisabledDefault');
	assert.strictEqual(classOf(p.day('March 2024', 15)), 'calendarDayTodayDefault');
	assert.strictEqual(classOf(p.day('March 2024', 20)), 'calendarDaySelectedDefault');
	assert.strictEqual(classOf(p.day('March 2024', 8)), 'calendarDaySpecialDefault');
	assert.strictEqual(p.day('March 2024', 8).title, 'Fair');
	const d = p.day('March 2024', 12);
	assert.strictEqual(classOf(d), 'calendarDayDefault');
	p.fire(d, 'mouseover');
	assert.strictEqual(classOf(d), 'calendarDayOverDefault');
	assert.strictEqual(p.window.over, 12);
	p.fire(d, 'mouseout');
	assert.strictEqual(classOf(d), 'calendarDayDefault');
});

test('arrows scroll by ScrollBy, queued behind the animation, with callbacks', async () => {
	const p = load({ ScrollBy: 2, Handlers: {
		onClientMonthScrollLeft: 'function(c,d){window.log=(window.log||[]).concat("L"+(d.getMonth()+1));}',
		onClientMonthScrollRight: 'function(c,d){window.log=(window.log||[]).concat("R"+(d.getMonth()+1));}'
	} });
	const [left, right] = [p.document.querySelector('.calendarArrowLeftDefault'), p.document.querySelector('.calendarArrowRightDefault')];
	p.click(right);
	p.click(right);
	p.click(left);
	assert.strictEqual(p.window.log, undefined, 'the later clicks wait for the running scroll');
	await wait(800);
	assert.deepStrictEqual(Array.from(p.window.log), ['R5', 'R7', 'L5']);
	assert.deepStrictEqual(p.titles(), ['May 2024', 'June 2024']);
	assert.strictEqual(p.h(), '0;2024.5.1');
});

test('selects and deselects, multi-selection, special URL, callback and postback', () => {
	const p = load({ AutoPostBack: true, Handlers: { onClientDateChanged: 'function(c,d){window.changed=d&&d.getDate();}' } });
	assert.strictEqual(p.h(), '0;2024.3.1');
	p.click(p.day('April 2024', 20));
	assert.strictEqual(classOf(p.day('April 2024', 20)), 'calendarDaySelectedDefault');
	assert.strictEqual(p.h(), '2024.4.20;2024.3.1');
	assert.strictEqual(p.window.changed, 20);
	assert.deepStrictEqual(Array.from(p.window.posts), ['C1$hidden']);
	p.click(p.day('April 2024', 20));
	assert.strictEqual(classOf(p.day('April 2024', 20)), 'calendarDayDefault');
	assert.strictEqual(p.h(), '0;2024.3.1');
	assert.strictEqual(p.window.changed, null);
	assert.strictEqual(p.sd(), '');

	const m = load({ MultiSelectedDates: true, SelectedDates: [[2024, 3, 1]], SpecialDates: [{ date: [2024, 3, 9], url: '#fair' }] });
	m.click(m.day('March 2024', 5));
	m.click(m.day('March 2024', 6));
	m.click(m.day('March 2024', 1));
	assert.strictEqual(m.sd(), '2024.3.5;2024.3.6');
	assert.strictEqual(m.h(), '2024.3.6;2024.3.1');
	assert.strictEqual(classOf(m.day('March 2024', 5)), 'calendarDaySelectedDefault');
	m.click(m.day('March 2024', 9));
	assert.strictEqual(m.window.location.hash, '#fair');
	assert.strictEqual(m.sd(), '2024.3.5;2024.3.6');
});

test('year and month selectors, pop-up lists and drop-downs', async () => {
	const p = load({ ShowYearSelector: true, ShowMonthSelector: true, ScrollSpeed: 40 });
	const popup = p.$('C1_YearSelectorContainer'), shown = () => Array.from(popup.querySelectorAll('tr[year]'))
		.filter((r) => r.style.display !== 'none').map((r) => +r.getAttribute('year'));
	p.click(p.$('C1_YearSelectorTitle'));
	assert.strictEqual(popup.style.display, 'block');
	assert.deepStrictEqual(shown(), [2021, 2022, 2023, 2024, 2025, 2026, 2027]);
	p.click(p.$('C1_YearSelectorMoveDown'));
	assert.deepStrictEqual(shown(), [2022, 2023, 2024, 2025, 2026, 2027, 2028]);
	p.fire(p.$('C1_YearSelectorMoveUp'), 'mousedown');
	await wait(150);
	p.fire(p.$('C1_YearSelectorMoveUp'), 'mouseup');
	p.click(p.$('C1_YearSelectorMoveUp'));
	const held = shown();
	assert.ok(held[0] <= 2020, 'holding steps more than once: ' + held[0]);
	await wait(100);
	assert.deepStrictEqual(shown(), held, 'stops on mouseup');
	p.fire(p.$('C1_Year2021'), 'mouseover');
	assert.strictEqual(classOf(p.$('C1_Year2021')), 'calendarYearSelectedDefault');
	p.click(p.$('C1_Year2021'));
	assert.strictEqual(popup.style.display, 'none');
	assert.strictEqual(p.$('C1_YearSelectorTitle').textContent, '2021');
	assert.deepStrictEqual(p.titles(), ['March 2021', 'April 2021']);
	p.click(p.$('C1_MonthSelectorTitle'));
	p.click(p.$('C1_Month10'));
	assert.strictEqual(p.$('C1_MonthSelectorTitle').textContent, 'November');
	assert.strictEqual(p.h(), '0;2021.11.1');
	p.click(p.$('C1_MonthSelectorTitle'));
	p.click(p.$('elsewhere'));
	assert.strictEqual(p.$('C1_MonthSelectorContainer').style.display, 'none');

	const d = load({ ShowYearSelector: true, ShowMonthSelector: true, YearSelectorType: 'DropDownList', MonthSelectorType: 'DropDownList', Speed: 0 });
	d.$('_C1Year').value = '2030';
	d.$('_C1Year').dispatchEvent(new d.window.Event('change'));
	assert.deepStrictEqual(d.titles(), ['March 2030', 'April 2030']);
	d.click(d.document.querySelector('.calendarArrowLeftDefault'));
	d.click(d.document.querySelector('.calendarArrowLeftDefault'));
	d.click(d.document.querySelector('.calendarArrowLeftDefault'));
	assert.strictEqual(d.$('_C1Month').value, '11');
	assert.strictEqual(d.$('_C1Year').value, '2029');
});

test('time selectors put the time into h_, "Set" writes it in date-picker mode', async () => {
	const p = load({ ShowTimeSelector: true, SelectedDate: [2024, 3, 15, 10, 30, 0] });
	assert.strictEqual(p.h(), '2024.3.15;2024.3.1;10.30.0');
	p.click(p.$('C1_HourSelectorTitle'));
	assert.strictEqual(p.$('C1_HourSelectorContainer').style.display, 'block');
	p.click(p.$('C1_Hour14'));
	assert.strictEqual(p.$('C1_HourSelectorTitle').textContent, '14');
	assert.strictEqual(classOf(p.$('C1_Hour14')), 'calendarHourSelectedDefault');
	p.click(p.$('C1_SecondSelectorTitle'));
	p.click(p.$('C1_Second5'));
	assert.strictEqual(p.h(), '2024.3.15;2024.3.1;14.30.5');

	const d = load({ ShowTimeSelector: true, TimeSelectorType: 'DropDownList', DatePickerMode: true, TextBoxId: 'TextBox1', DateFormat: 'yyyy-MM-dd HH:mm' });
	d.click(d.$('_C1Button'));
	d.click(d.day('March 2024', 20));
	d.$('_C1Minute').value = '45';
	d.$('_C1Minute').dispatchEvent(new d.window.Event('change'));
	assert.strictEqual(d.h(), '2024.3.20;2024.3.1;0.45.0');
	d.click(d.document.querySelector('a.calendarSelectTimeDefault'));
	await wait(50);
	assert.strictEqual(d.$('TextBox1').value, '2024-03-20 00:45');
	assert.strictEqual(d.$('_C1Container').style.display, 'none');
});

test('date picker opens by the button, reads and writes the text box, closes on a click outside', () => {
	const p = load({ DatePickerMode: true, TextBoxId: 'TextBox1', DatePickerSynchronize: true, DateFormat: 'dd.MM.yyyy', Align: 'Under', OffsetLeft: 10, OffsetTop: 20, ForcePosition: true });
	const c = p.$('_C1Container');
	assert.strictEqual(c.style.display, 'none');
	p.$('TextBox1').value = '07.05.2024';
	p.click(p.$('_C1Button'));
	assert.strictEqual(c.style.display, 'block');
	assert.strictEqual(p.$('_C1iframe').style.display, 'block');
	assert.deepStrictEqual([c.style.position, c.style.left, c.style.top], ['absolute', '10px', '20px']);
	assert.deepStrictEqual(p.titles(), ['May 2024', 'June 2024']);
	assert.strictEqual(classOf(p.day('May 2024', 7)), 'calendarDaySelectedDefault');
	p.click(p.day('June 2024', 3));
	assert.strictEqual(p.$('TextBox1').value, '03.06.2024');
	assert.strictEqual(c.style.display, 'none');
	assert.strictEqual(p.h(), '2024.6.3;2024.5.1');
	p.click(p.$('_C1Button'));
	p.click(p.day('June 2024', 4));
	assert.strictEqual(c.style.display, 'none');
	p.click(p.$('_C1Button'));
	p.click(p.$('elsewhere'));
	assert.strictEqual(c.style.display, 'none');
	assert.strictEqual(p.$('TextBox1').value, '04.06.2024');
});

test('date span keeps the end date from falling before the begin date', () => {
	const p = load({ ClientID: 'B' }, { ClientID: 'E', BeginDateCalendarId: 'B' });
	p.click(p.day('March 2024', 10, 'B'));
	assert.strictEqual(classOf(p.day('March 2024', 9, 'E')), 'calendarDayDisabledDefault');
	assert.strictEqual(classOf(p.day('March 2024', 10, 'E')), 'calendarDayDefault');
	p.click(p.day('March 2024', 5, 'E'));
	assert.strictEqual(p.h('E'), '0;2024.3.1');
	p.click(p.day('March 2024', 20, 'E'));
	assert.strictEqual(p.h('E'), '2024.3.20;2024.3.1');
	assert.strictEqual(classOf(p.day('March 2024', 21, 'B')), 'calendarDayDisabledDefault');
	p.click(p.day('March 2024', 25, 'B'));
	assert.strictEqual(p.h('B'), '2024.3.10;2024.3.1');
});
