// The rules and branches that jobs.test.js does not reach.
'use strict';
const test = require('node:test');
const assert = require('node:assert');
const { load } = require('./page');

const DIS = 'calendarDayDisabledDefault';

test('DateMin, DateMax and EnabledDateExpression disable days; other months blank without ShowOtherMonthDays', () => {
	const p = load({ Columns: 1, DateMin: [2024, 3, 5], DateMax: [2024, 3, 25], EnabledDateExpression: 'date.getDay() != 0', ShowOtherMonthDays: false });
	const cls = (d) => p.day('March 2024', d).className;
	assert.deepStrictEqual([cls(4), cls(5), cls(10), cls(11), cls(25), cls(26)], [DIS, 'calendarDayDefault', DIS, 'calendarDayDefault', 'calendarDayDefault', DIS]);
	p.click(p.day('March 2024', 10));
	p.click(p.day('March 2024', 26));
	assert.strictEqual(p.h(), '0;2024.3.1');
	p.fire(p.day('March 2024', 4), 'mouseover');
	assert.strictEqual(p.day('March 2024', 4).className, 'calendarDayDisabledOverDefault');
	const firstWeek = p.document.querySelector('table.calendarMonthDefault').rows[2];
	assert.deepStrictEqual(Array.from(firstWeek.cells).map((c) => c.textContent.trim()), ['', '', '', '', '', '1', '2']);
});

test('AllowSelectSpecial, AllowSelectRegular, AllowDeselect and Enabled refuse clicks', () => {
	const special = [{ date: [2024, 3, 8], css: 'fair', over: 'fairOver', tip: 'Fair' }];
	const a = load({ AllowSelectSpecial: false, AllowDeselect: false, SpecialDates: special });
	assert.strictEqual(a.day('March 2024', 8).className, 'fair');
	a.click(a.day('March 2024', 8));
	assert.strictEqual(a.h(), '0;2024.3.1');
	a.click(a.day('March 2024', 12));
	a.click(a.day('March 2024', 12));
	assert.strictEqual(a.h(), '2024.3.12;2024.3.1');
	const m = load({ MultiSelectedDates: true, AllowDeselect: false });
	m.click(m.day('March 2024', 12));
	m.click(m.day('March 2024', 12));
	assert.strictEqual(m.sd(), '2024.3.12');
	const b = load({ AllowSelectRegular: false, SpecialDates: special });
	b.click(b.day('March 2024', 12));
	assert.strictEqual(b.h(), '0;2024.3.1');
	b.click(b.day('March 2024', 8));
	assert.strictEqual(b.h(), '2024.3.8;2024.3.1');
	const c = load({ Enabled: false });
	c.click(c.day('March 2024', 12));
	assert.strictEqual(c.h(), '0;2024.3.1');
});

test('a lunar table gives month lengths and first weekdays; FirstDayOfWeek orders the week', () => {
	// Hijri 1445: month 8 has 30 days, month 9 has 29 and starts on a Monday
	const p = load({ Columns: 1, DateToday: [1445, 9, 1], FirstDayOfWeek: 6,
		FullMonthNames: 'Muharram,Safar,Rabi I,Rabi II,Jumada I,Jumada II,Rajab,Shaban,Ramadan,Shawwal,Dhu al-Qadah,Dhu al-Hijjah,',
		Lunar: [{ a: 1445, b: 7, c: 30, d: 6 }, { a: 1445, b: 8, c: 29, d: 1 }, { a: 1445, b: 9, c: 29, d: 3 }] });
	assert.deepStrictEqual(p.titles(), ['Ramadan 1445']);
	const rows = Array.from(p.document.querySelector('table.calendarMonthDefault').rows).slice(1);
	const text = (r) => Array.from(r.cells).map((c) => c.textContent);
	assert.deepStrictEqual(text(rows[0]), ['Sa', 'Su', 'Mo', 'Tu', 'We', 'Th', 'Fr']);
	assert.deepStrictEqual(text(rows[1]), ['29', '30', '1', '2', '3', '4', '5']);
	assert.deepStrictEqual(text(rows[5]), ['27', '28', '29', '1', '2', '3', '4']);
	assert.strictEqual(rows[5].cells[3].className, DIS);
	p.click(p.day('Ramadan 1445', 29));
	assert.strictEqual(p.h(), '1445.9.29;1445.9.1');
});

test('DateFormat tokens round trip through the text box', () => {
	const p = load({ DatePickerMode: true, TextBoxId: 'TextBox1', DatePickerSynchronize: true, ShowTimeSelector: true,
		DateFormat: "dddd, d MMMM yy 'at' hh:mm:ss tt" });
	const box = p.$('TextBox1');
	box.value = 'Friday, 1 March 24 at 02:05:09 PM';
	p.click(p.$('_C1Button'));
	assert.strictEqual(p.day('March 2024', 1).className, 'calendarDaySelectedDefault');
	assert.strictEqual(p.$('C1_HourSelectorTitle').textContent, '14');
	assert.strictEqual(p.h(), '2024.3.1;2024.3.1;14.5.9');
	p.click(p.day('April 2024', 13));
	assert.strictEqual(box.value, 'Saturday, 13 April 24 at 02:05:09 PM');
	box.value = 'not a date';
	p.click(p.$('_C1Button'));
	p.click(p.$('_C1Button'));
	assert.strictEqual(p.h(), '2024.4.13;2024.3.1;14.5.9');
	const q = load({ DatePickerMode: true, TextBoxId: 'TextBox1', DatePickerSynchronize: true, ShowTimeSelector: true, DateFormat: 'ddd d MMM yyyy h tt' });
	q.$('TextBox1').value = 'Su 14 Apr 2024 12 AM';
	q.click(q.$('_C1Button'));
	assert.strictEqual(q.h(), '2024.4.14;2024.4.1;0.0.0');
	q.click(q.day('April 2024', 15));
	assert.strictEqual(q.$('TextBox1').value, 'Mo 15 Apr 2024 12 AM');
});

test('without ForcePosition the picker stays inside the window; Align places it by the button', () => {
	const right = load({ DatePickerMode: true, Align: 'Right', OffsetLeft: 5000, OffsetTop: 7 });
	right.click(right.$('_C1Button'));
	const c = right.$('_C1Container');
	assert.deepStrictEqual([c.style.left, c.style.top], [right.window.innerWidth + 'px', '7px']);
	const cursor = load({ DatePickerMode: true, ForcePosition: true });
	cursor.$('_C1Button').dispatchEvent(new cursor.window.MouseEvent('click', { bubbles: true, clientX: 3000, clientY: 40 }));
	assert.deepStrictEqual([cursor.$('_C1Container').style.left, cursor.$('_C1Container').style.top], ['3000px', '40px']);
});
